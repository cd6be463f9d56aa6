/*
 * Declares the P/Invoke entry points into the native ODE library, grouped by world, body, mass,
 * geom, space and joint, plus a zero-filling native allocator for blocks that wrappers hand to ODE
 * as user data. Wrappers keep the dx* pointers returned by the create functions and pass them back
 * to the getters and setters. They read ODE's dVector3 and dMatrix3 results through Conversion.
 * Some externs keep older capped-cylinder names but bind to ODE's capsule functions through
 * EntryPoint. dInitODE has to run before any other call here, and dCloseODE after the last one.
 */
using System.Runtime.InteropServices;

namespace ODE
{
    /// <summary>
    /// The binding to native ODE 0.16 (single precision): one extern per native function
    /// that the library calls, named as in ODE's headers.
    /// </summary>
    /// <remarks>
    /// "No space" and "no callback" are passed as the literal 0, hence the nint parameters.
    /// </remarks>
    internal static unsafe class Module1
    {
        /// <summary>
        /// Every DllImport below uses this bare name. The runtime adds the platform's prefix and
        /// extension, such as ode.dll or libode.so, and loads the library when an extern is first
        /// called.
        /// </summary>
        private const string Ode = "ode";

        #region Memory

        /// <summary>
        /// Returns zero-filled unmanaged memory that the GC neither moves nor frees, so ODE can
        /// hold the pointer across steps. Joint.Create stores a GCHandle in such a block as the
        /// joint's data. Release each block with delete exactly once.
        /// </summary>
        internal static void* @new(nuint size) => NativeMemory.AllocZeroed(size);

        /// <summary>
        /// Joint.Destroy frees the GCHandle held in the block before calling this, because the
        /// block is the only record of that handle.
        /// </summary>
        internal static void delete(void* pointer) => NativeMemory.Free(pointer);

        #endregion

        #region Library

        /// <summary>
        /// Sets up ODE's global state, so it must run once before any world, space or geom is
        /// created.
        /// </summary>
        [DllImport(Ode)] internal static extern void dInitODE();
        /// <summary>
        /// Tears down that global state. Every world, space and geom should already be destroyed.
        /// </summary>
        [DllImport(Ode)] internal static extern void dCloseODE();

        #endregion

        #region World

        /// <summary>
        /// The returned pointer is the handle that every dWorld* call, dBodyCreate and the joint
        /// creators take. It stays valid until dWorldDestroy.
        /// </summary>
        [DllImport(Ode)] internal static extern dxWorld* dWorldCreate();
        /// <summary>
        /// Also destroys the world's bodies and its joints that are not in a joint group, so
        /// managed objects still holding those pointers must not use them afterwards.
        /// </summary>
        [DllImport(Ode)] internal static extern void dWorldDestroy(dxWorld* w);
        /// <summary>
        /// Advances the world by stepsize seconds with ODE's direct solver, which is more accurate
        /// and slower than the quick step. The int result reports success as nonzero.
        /// </summary>
        [DllImport(Ode)] internal static extern int dWorldStep(dxWorld* w, float stepsize);
        /// <summary>
        /// Iterative solver whose accuracy depends on the iteration count from
        /// dWorldSetQuickStepNumIterations. That setting is stored on the world and applies to
        /// every later quick step.
        /// </summary>
        [DllImport(Ode)] internal static extern int dWorldQuickStep(dxWorld* w, float stepsize);
        [DllImport(Ode)] internal static extern void dWorldSetQuickStepNumIterations(dxWorld* w, int num);
        /// <summary>
        /// Gravity is stored once per world and applied at each step to every body whose gravity
        /// mode is on.
        /// </summary>
        [DllImport(Ode)] internal static extern void dWorldSetGravity(dxWorld* w, float x, float y, float z);
        /// <summary>
        /// ERP is the fraction of joint error corrected in each step, between 0 and 1. Joints and
        /// contacts without their own value use this one.
        /// </summary>
        [DllImport(Ode)] internal static extern float dWorldGetERP(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetERP(dxWorld* w, float erp);
        /// <summary>
        /// CFM of 0 makes constraints hard. Larger values let them give a little, which also
        /// steadies the solver.
        /// </summary>
        [DllImport(Ode)] internal static extern float dWorldGetCFM(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetCFM(dxWorld* w, float cfm);
        /// <summary>
        /// The world's auto-disable settings are the defaults a body takes when it is created. The
        /// int flags follow C: 0 is false and any other value is true.
        /// </summary>
        [DllImport(Ode)] internal static extern int dWorldGetAutoDisableFlag(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetAutoDisableFlag(dxWorld* w, int do_auto_disable);
        /// <summary>
        /// A body is disabled only when its linear and angular speeds both stay under these
        /// thresholds for the given number of steps and the given time.
        /// </summary>
        [DllImport(Ode)] internal static extern float dWorldGetAutoDisableLinearThreshold(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetAutoDisableLinearThreshold(dxWorld* w, float threshold);
        [DllImport(Ode)] internal static extern float dWorldGetAutoDisableAngularThreshold(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetAutoDisableAngularThreshold(dxWorld* w, float threshold);
        [DllImport(Ode)] internal static extern int dWorldGetAutoDisableSteps(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetAutoDisableSteps(dxWorld* w, int steps);
        [DllImport(Ode)] internal static extern float dWorldGetAutoDisableTime(dxWorld* w);
        [DllImport(Ode)] internal static extern void dWorldSetAutoDisableTime(dxWorld* w, float time);

        #endregion

        #region Body

        /// <summary>
        /// The new body belongs to world w and starts at the origin, at rest and enabled. Geoms
        /// only follow it once dGeomSetBody binds them.
        /// </summary>
        [DllImport(Ode)] internal static extern dxBody* dBodyCreate(dxWorld* w);
        [DllImport(Ode)] internal static extern void dBodyDestroy(dxBody* b);
        /// <summary>
        /// ODE stores this user pointer per body and never reads it. Joint does the same with
        /// dJointSetData so that FromODE can map a native joint back to its managed object.
        /// </summary>
        [DllImport(Ode)] internal static extern void* dBodyGetData(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetData(dxBody* b, void* data);
        /// <summary>
        /// index runs from 0 up to the number of joints on b, less one. Joint.FromODE returns null
        /// for joints such as contacts that carry no data.
        /// </summary>
        [DllImport(Ode)] internal static extern dxJoint* dBodyGetJoint(dxBody* b, int index);
        /// <summary>
        /// Forces and torques accumulate on the body until the next step applies them. Rel variants
        /// take the vector in the body's frame, AtPos variants apply it at a world point (adding
        /// torque), and AtRelPos at a point in body coordinates.
        /// </summary>
        [DllImport(Ode)] internal static extern void dBodyAddForce(dxBody* b, float fx, float fy, float fz);
        [DllImport(Ode)] internal static extern void dBodyAddRelForce(dxBody* b, float fx, float fy, float fz);
        [DllImport(Ode)] internal static extern void dBodyAddForceAtPos(dxBody* b, float fx, float fy, float fz, float px, float py, float pz);
        [DllImport(Ode)] internal static extern void dBodyAddRelForceAtPos(dxBody* b, float fx, float fy, float fz, float px, float py, float pz);
        [DllImport(Ode)] internal static extern void dBodyAddRelForceAtRelPos(dxBody* b, float fx, float fy, float fz, float px, float py, float pz);
        [DllImport(Ode)] internal static extern void dBodyAddTorque(dxBody* b, float fx, float fy, float fz);
        [DllImport(Ode)] internal static extern void dBodyAddRelTorque(dxBody* b, float fx, float fy, float fz);
        /// <summary>
        /// Nonzero when any joint links the two bodies. dAreConnectedExcluding ignores joints of
        /// the given ODE joint type code, so a contact joint can be told apart from other joints.
        /// </summary>
        [DllImport(Ode)] internal static extern int dAreConnected(dxBody* b1, dxBody* b2);
        [DllImport(Ode)] internal static extern int dAreConnectedExcluding(dxBody* b1, dxBody* b2, int joint_type);
        /// <summary>
        /// Both copy through a dMass that the caller owns, laid out as in NativeTypes. Fill it with
        /// the dMass* functions before setting it.
        /// </summary>
        [DllImport(Ode)] internal static extern void dBodyGetMass(dxBody* b, dMass* mass);
        [DllImport(Ode)] internal static extern void dBodySetMass(dxBody* b, dMass* mass);
        /// <summary>
        /// Mode 0 exempts this body from the world's gravity.
        /// </summary>
        [DllImport(Ode)] internal static extern int dBodyGetGravityMode(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetGravityMode(dxBody* b, int mode);
        /// <summary>
        /// Steps do not move a disabled body. A disabled body joined to an enabled one, even by a
        /// contact joint, is enabled again at the next step.
        /// </summary>
        [DllImport(Ode)] internal static extern int dBodyIsEnabled(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodyEnable(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodyDisable(dxBody* b);
        /// <summary>
        /// Points into the body's own storage: three floats and padding. Copy it at once with
        /// Conversion.ConvertVector, since steps and setters overwrite it in place and dBodyDestroy
        /// frees it.
        /// </summary>
        [DllImport(Ode)] internal static extern float* dBodyGetPosition(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetPosition(dxBody* b, float x, float y, float z);
        /// <summary>
        /// Returns the body's 3×4 dMatrix3. Conversion.ConvertMatrix reads indices 0–2, 4–6 and
        /// 8–10 and skips the padding floats at 3, 7 and 11.
        /// </summary>
        [DllImport(Ode)] internal static extern float* dBodyGetRotation(dxBody* b);
        /// <summary>
        /// The velocity getters follow the same copy-at-once rule as the position.
        /// </summary>
        [DllImport(Ode)] internal static extern float* dBodyGetLinearVel(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetLinearVel(dxBody* b, float x, float y, float z);
        [DllImport(Ode)] internal static extern float* dBodyGetAngularVel(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAngularVel(dxBody* b, float x, float y, float z);
        /// <summary>
        /// Mode 0 integrates rotation as infinitesimal. Mode 1 uses finite rotation, about the axis
        /// from dBodySetFiniteRotationAxis when that axis is nonzero, which helps bodies that spin
        /// fast.
        /// </summary>
        [DllImport(Ode)] internal static extern int dBodyGetFiniteRotationMode(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetFiniteRotationMode(dxBody* b, int mode);
        [DllImport(Ode)] internal static extern void dBodySetFiniteRotationAxis(dxBody* b, float x, float y, float z);
        /// <summary>
        /// These override, for this body alone, the auto-disable settings it copied from the world.
        /// </summary>
        [DllImport(Ode)] internal static extern int dBodyGetAutoDisableFlag(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableFlag(dxBody* b, int do_auto_disable);
        [DllImport(Ode)] internal static extern float dBodyGetAutoDisableLinearThreshold(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableLinearThreshold(dxBody* b, float threshold);
        [DllImport(Ode)] internal static extern float dBodyGetAutoDisableAngularThreshold(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableAngularThreshold(dxBody* b, float threshold);
        [DllImport(Ode)] internal static extern int dBodyGetAutoDisableSteps(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableSteps(dxBody* b, int steps);
        [DllImport(Ode)] internal static extern float dBodyGetAutoDisableTime(dxBody* b);
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableTime(dxBody* b, float time);
        /// <summary>
        /// Copies the world's current auto-disable settings back onto the body, undoing any
        /// overrides.
        /// </summary>
        [DllImport(Ode)] internal static extern void dBodySetAutoDisableDefaults(dxBody* b);

        #endregion

        #region Mass

        /// <summary>
        /// Each dMassSet* shape function overwrites m with the mass and inertia of a uniform shape
        /// centred on the origin. dMassSetZero clears m so parts can be summed with dMassAdd.
        /// </summary>
        [DllImport(Ode)] internal static extern void dMassSetZero(dMass* m);
        /// <summary>
        /// The inertia tensor is given by its six distinct entries, with diagonal I11, I22, I33 and
        /// off-diagonal I12, I13, I23. The centre of gravity is (cgx, cgy, cgz).
        /// </summary>
        [DllImport(Ode)] internal static extern void dMassSetParameters(dMass* m, float themass, float cgx, float cgy, float cgz, float I11, float I22, float I33, float I12, float I13, float I23);
        [DllImport(Ode)] internal static extern void dMassSetSphere(dMass* m, float density, float radius);
        /// <summary>
        /// Bound under the capped-cylinder name to ODE's capsule function. direction picks the long
        /// axis (1 for x, 2 for y, 3 for z), and length excludes the two hemispherical caps.
        /// </summary>
        [DllImport(Ode, EntryPoint = "dMassSetCapsule")] internal static extern void dMassSetCappedCylinder(dMass* m, float density, int direction, float radius, float length);
        /// <summary>
        /// Total variants take the whole mass instead of a density, so changing the size leaves the
        /// mass unchanged.
        /// </summary>
        [DllImport(Ode, EntryPoint = "dMassSetCapsuleTotal")] internal static extern void dMassSetCappedCylinderTotal(dMass* m, float total_mass, int direction, float radius, float length);
        /// <summary>
        /// lx, ly and lz are full side lengths, not half lengths.
        /// </summary>
        [DllImport(Ode)] internal static extern void dMassSetBox(dMass* m, float density, float lx, float ly, float lz);
        [DllImport(Ode)] internal static extern void dMassSetBoxTotal(dMass* m, float total_mass, float lx, float ly, float lz);
        /// <summary>
        /// Scales mass and inertia together so the total becomes newmass while the distribution
        /// stays the same.
        /// </summary>
        [DllImport(Ode)] internal static extern void dMassAdjust(dMass* m, float newmass);
        /// <summary>
        /// Shifts the mass distribution by the given offset. dMassAdd then sums b into a, which
        /// builds compound bodies from shapes placed apart.
        /// </summary>
        [DllImport(Ode)] internal static extern void dMassTranslate(dMass* m, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dMassAdd(dMass* a, dMass* b);

        #endregion

        #region Geom

        /// <summary>
        /// Removes the geom from its space before freeing it. A geom transform set to clean up also
        /// destroys the geom inside it.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomDestroy(dxGeom* geom);
        /// <summary>
        /// The same kind of opaque user pointer as the body and joint data.
        /// </summary>
        [DllImport(Ode)] internal static extern void* dGeomGetData(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomSetData(dxGeom* geom, void* data);
        /// <summary>
        /// A geom with no body is static and keeps its own position and rotation. With a body it
        /// shares the body's pose, which is how Drop in the tests places each geom.
        /// </summary>
        [DllImport(Ode)] internal static extern dxBody* dGeomGetBody(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomSetBody(dxGeom* geom, dxBody* body);
        [DllImport(Ode)] internal static extern dxSpace* dGeomGetSpace(dxGeom* geom);
        /// <summary>
        /// dSpaceCollide never offers a disabled geom in any pair, which
        /// PairsThatDoNotTouchRaiseNothing relies on.
        /// </summary>
        [DllImport(Ode)] internal static extern int dGeomIsEnabled(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomEnable(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomDisable(dxGeom* geom);
        /// <summary>
        /// For a geom bound to a body these point into the body's storage, so copy them at once.
        /// Planes are not placeable and must not be passed here.
        /// </summary>
        [DllImport(Ode)] internal static extern float* dGeomGetPosition(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomSetPosition(dxGeom* geom, float x, float y, float z);
        [DllImport(Ode)] internal static extern float* dGeomGetRotation(dxGeom* geom);
        /// <summary>
        /// Returns ODE's class code for the geom's shape.
        /// </summary>
        [DllImport(Ode)] internal static extern int dGeomGetClass(dxGeom* geom);
        // unsigned long: 64 bits on 64-bit Linux.
        [DllImport(Ode)] internal static extern uint dGeomGetCategoryBits(dxGeom* geom);
        /// <summary>
        /// Category bits say what a geom is and collide bits what it hits. A pair is offered only
        /// when one geom's category bits share a bit with the other's collide bits, so a geom with
        /// both set to 0 never pairs.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomSetCategoryBits(dxGeom* geom, nuint bits);
        [DllImport(Ode)] internal static extern uint dGeomGetCollideBits(dxGeom* geom);
        [DllImport(Ode)] internal static extern void dGeomSetCollideBits(dxGeom* geom, nuint bits);

        /// <summary>
        /// A geom created with space 0 belongs to no space and can be added later with dSpaceAdd.
        /// </summary>
        [DllImport(Ode)] internal static extern dxGeom* dCreateSphere(nint space, float radius);
        [DllImport(Ode)] internal static extern float dGeomSphereGetRadius(dxGeom* sphere);
        [DllImport(Ode)] internal static extern void dGeomSphereSetRadius(dxGeom* sphere, float radius);
        /// <summary>
        /// Point depth is positive inside the shape, zero on its surface and negative outside. The
        /// box, plane and capsule depth functions follow the same sign rule.
        /// </summary>
        [DllImport(Ode)] internal static extern float dGeomSpherePointDepth(dxGeom* sphere, float x, float y, float z);
        /// <summary>
        /// Full side lengths again, so a 1×1×1 box rests with its centre 0.5 above a floor.
        /// </summary>
        [DllImport(Ode)] internal static extern dxGeom* dCreateBox(nint space, float lx, float ly, float lz);
        [DllImport(Ode)] internal static extern void dGeomBoxSetLengths(dxGeom* box, float lx, float ly, float lz);
        [DllImport(Ode)] internal static extern float dGeomBoxPointDepth(dxGeom* box, float x, float y, float z);
        /// <summary>
        /// The plane is a·x + b·y + c·z = d with normal (a, b, c). For example, (0, 0, 1, 0) is the
        /// floor z = 0.
        /// </summary>
        [DllImport(Ode)] internal static extern dxGeom* dCreatePlane(nint space, float a, float b, float c, float d);
        [DllImport(Ode)] internal static extern float dGeomPlanePointDepth(dxGeom* plane, float x, float y, float z);
        /// <summary>
        /// The capsule's length again excludes its caps, matching the capsule mass functions.
        /// </summary>
        [DllImport(Ode, EntryPoint = "dCreateCapsule")] internal static extern dxGeom* dCreateCCylinder(nint space, float radius, float length);
        [DllImport(Ode, EntryPoint = "dGeomCapsulePointDepth")] internal static extern float dGeomCCylinderPointDepth(dxGeom* ccylinder, float x, float y, float z);
        /// <summary>
        /// A ray reports contacts where it crosses a shape, with depth equal to the distance from
        /// its start.
        /// </summary>
        [DllImport(Ode)] internal static extern dxGeom* dCreateRay(nint space, float length);
        [DllImport(Ode)] internal static extern float dGeomRayGetLength(dxGeom* ray);
        [DllImport(Ode)] internal static extern void dGeomRaySetLength(dxGeom* ray, float length);
        /// <summary>
        /// Sets the start point and direction, which ODE normalises. The length is set separately.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomRaySet(dxGeom* ray, float px, float py, float pz, float dx, float dy, float dz);
        /// <summary>
        /// Fills start and dir, each a dVector3, so each buffer needs four floats, as Joint.Anchor
        /// allocates for anchors.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomRayGet(dxGeom* ray, float* start, float* dir);
        /// <summary>
        /// A transform wraps one geom, given by dGeomTransformSetGeom, to offset it from the body
        /// the transform is bound to. The inner geom must not be in a space.
        /// </summary>
        [DllImport(Ode)] internal static extern dxGeom* dCreateGeomTransform(nint space);
        [DllImport(Ode)] internal static extern void dGeomTransformSetGeom(dxGeom* g, dxGeom* obj);
        [DllImport(Ode)] internal static extern dxGeom* dGeomTransformGetGeom(dxGeom* g);
        /// <summary>
        /// Cleanup mode 1 destroys the inner geom with the transform. Info mode 1 makes contacts
        /// name the inner geom instead of the transform.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomTransformSetCleanup(dxGeom* g, int mode);
        [DllImport(Ode)] internal static extern void dGeomTransformSetInfo(dxGeom* g, int mode);
        [DllImport(Ode)] internal static extern int dGeomTransformGetInfo(dxGeom* g);
        /// <summary>
        /// The data starts empty and is filled by a build call. It must outlive every trimesh geom
        /// that uses it.
        /// </summary>
        [DllImport(Ode)] internal static extern dxTriMeshData* dGeomTriMeshDataCreate();
        [DllImport(Ode)] internal static extern void dGeomTriMeshDataDestroy(dxTriMeshData* g);
        /// <summary>
        /// Strides are in bytes: vertexStride between vertices and triStride between triangles.
        /// indexCount counts indices, three per triangle. ODE reads the arrays in place, so they
        /// must stay at fixed addresses while the data exists.
        /// </summary>
        [DllImport(Ode)] internal static extern void dGeomTriMeshDataBuildSingle(dxTriMeshData* g, void* vertices, int vertexStride, int vertexCount, void* indices, int indexCount, int triStride);
        [DllImport(Ode)] internal static extern dxGeom* dCreateTriMesh(nint space, dxTriMeshData* data, nint callback, nint arrayCallback, nint rayCallback);

        #endregion

        #region Space and collision

        /// <summary>
        /// Either space can be nested in a parent given as nint. A simple space tests every pair,
        /// while a hash space first sorts geoms into grid cells.
        /// </summary>
        [DllImport(Ode)] internal static extern dxSpace* dSimpleSpaceCreate(nint space);
        [DllImport(Ode)] internal static extern dxSpace* dHashSpaceCreate(nint space);
        /// <summary>
        /// With ODE's default cleanup mode, destroying a space also destroys the geoms still in it.
        /// </summary>
        [DllImport(Ode)] internal static extern void dSpaceDestroy(dxSpace* space);
        [DllImport(Ode)] internal static extern void dSpaceAdd(dxSpace* space, dxGeom* geom);
        [DllImport(Ode)] internal static extern void dSpaceRemove(dxSpace* space, dxGeom* geom);
        /// <summary>
        /// Calls callback for each pair whose bounding boxes overlap, passing data through
        /// unchanged. Actual contact is left to dCollide inside the callback. The delegate must
        /// stay referenced until this call returns.
        /// </summary>
        [DllImport(Ode)] internal static extern void dSpaceCollide(dxSpace* space, void* data, dNearCallback callback);
        /// <summary>
        /// Writes up to the count in the low 16 bits of flags, stepping skip bytes between entries,
        /// so skip is sizeof(dContactGeom) for an array. It returns the number written, which is 0
        /// when the shapes do not touch.
        /// </summary>
        [DllImport(Ode)] internal static extern int dCollide(dxGeom* o1, dxGeom* o2, int flags, dContactGeom* contact, int skip);

        #endregion

        #region Joints

        /// <summary>
        /// ODE no longer uses max_size, and 0 is the usual value. A group lets dJointGroupEmpty
        /// destroy all its joints at once, which suits contact joints made anew each step.
        /// </summary>
        [DllImport(Ode)] internal static extern dxJointGroup* dJointGroupCreate(int max_size);
        [DllImport(Ode)] internal static extern void dJointGroupDestroy(dxJointGroup* group);
        [DllImport(Ode)] internal static extern void dJointGroupEmpty(dxJointGroup* group);
        /// <summary>
        /// Each creator makes a joint in world w, and in group when group is not null. Joint.Create
        /// picks one by its JointType.
        /// </summary>
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateBall(dxWorld* w, dxJointGroup* group);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateHinge(dxWorld* w, dxJointGroup* group);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateSlider(dxWorld* w, dxJointGroup* group);
        /// <summary>
        /// Copies contact into the new joint, so the caller's dContact can be reused. The joint
        /// only acts once it is attached to bodies.
        /// </summary>
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateContact(dxWorld* w, dxJointGroup* group, dContact* contact);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateUniversal(dxWorld* w, dxJointGroup* group);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateHinge2(dxWorld* w, dxJointGroup* group);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreateFixed(dxWorld* w, dxJointGroup* group);
        [DllImport(Ode)] internal static extern dxJoint* dJointCreatePlane2D(dxWorld* w, dxJointGroup* group);
        /// <summary>
        /// Has no effect on a joint that belongs to a group. Such joints go only when their group
        /// is emptied or destroyed.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointDestroy(dxJoint* joint);
        /// <summary>
        /// Attaching again detaches the joint from its previous bodies first.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointAttach(dxJoint* joint, dxBody* body1, dxBody* body2);
        [DllImport(Ode)] internal static extern void* dJointGetData(dxJoint* joint);
        [DllImport(Ode)] internal static extern void dJointSetData(dxJoint* joint, void* data);
        /// <summary>
        /// Records the two bodies' current relative position and rotation, so call it after
        /// dJointAttach.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointSetFixed(dxJoint* joint);

        /// <summary>
        /// Anchors are given in world coordinates and stored relative to each body, so set them
        /// after attaching.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointSetBallAnchor(dxJoint* joint, float x, float y, float z);
        /// <summary>
        /// result is a dVector3 and needs room for four floats.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointGetBallAnchor(dxJoint* joint, float* result);

        [DllImport(Ode)] internal static extern void dJointSetHingeAnchor(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dJointGetHingeAnchor(dxJoint* joint, float* result);
        [DllImport(Ode)] internal static extern void dJointSetHingeAxis(dxJoint* joint, float x, float y, float z);
        /// <summary>
        /// The angle is in radians, measured from the pose the bodies had when the anchor and axis
        /// were set.
        /// </summary>
        [DllImport(Ode)] internal static extern float dJointGetHingeAngle(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetHingeAngleRate(dxJoint* joint);
        /// <summary>
        /// parameter is one of ODE's dParam codes, such as stops or motor settings. The getters and
        /// setters for every joint type share the same codes.
        /// </summary>
        [DllImport(Ode)] internal static extern float dJointGetHingeParam(dxJoint* joint, int parameter);
        [DllImport(Ode)] internal static extern void dJointSetHingeParam(dxJoint* joint, int parameter, float value);

        [DllImport(Ode)] internal static extern void dJointSetSliderAxis(dxJoint* joint, float x, float y, float z);
        /// <summary>
        /// The slider position is measured along the axis from where the bodies were when the axis
        /// was set.
        /// </summary>
        [DllImport(Ode)] internal static extern float dJointGetSliderPosition(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetSliderPositionRate(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetSliderParam(dxJoint* joint, int parameter);
        [DllImport(Ode)] internal static extern void dJointSetSliderParam(dxJoint* joint, int parameter, float value);

        /// <summary>
        /// Axis 1 is fixed to the first body and axis 2 to the second. Each axis has its own rate
        /// getter.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointSetHinge2Anchor(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dJointGetHinge2Anchor(dxJoint* joint, float* result);
        [DllImport(Ode)] internal static extern void dJointSetHinge2Axis1(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dJointSetHinge2Axis2(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern float dJointGetHinge2Angle1(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetHinge2Angle1Rate(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetHinge2Angle2Rate(dxJoint* joint);
        [DllImport(Ode)] internal static extern float dJointGetHinge2Param(dxJoint* joint, int parameter);
        [DllImport(Ode)] internal static extern void dJointSetHinge2Param(dxJoint* joint, int parameter, float value);

        [DllImport(Ode)] internal static extern void dJointSetUniversalAnchor(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dJointGetUniversalAnchor(dxJoint* joint, float* result);
        [DllImport(Ode)] internal static extern void dJointSetUniversalAxis1(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern void dJointSetUniversalAxis2(dxJoint* joint, float x, float y, float z);
        [DllImport(Ode)] internal static extern float dJointGetUniversalParam(dxJoint* joint, int parameter);
        [DllImport(Ode)] internal static extern void dJointSetUniversalParam(dxJoint* joint, int parameter, float value);

        /// <summary>
        /// A Plane2D joint keeps its body in the z = 0 plane. These setters set parameters for
        /// motion along x and along y separately.
        /// </summary>
        [DllImport(Ode)] internal static extern void dJointSetPlane2DXParam(dxJoint* joint, int parameter, float value);
        [DllImport(Ode)] internal static extern void dJointSetPlane2DYParam(dxJoint* joint, int parameter, float value);

        #endregion
    }
}
