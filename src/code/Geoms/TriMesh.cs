using System;

using Microsoft.Xna.Framework;

namespace ODE.Geoms
{
    using Joints;
	
	/// <summary>
	/// TriMesh geometory.
	/// </summary>
	public class TriMesh : Geom
	{
        /// <summary>
        /// Destroy removes this native mesh data only after the geom that reads it.
        /// </summary>
        private unsafe dxTriMeshData* triMeshID;
		/// <summary>
		/// These are unmanaged copies that ODE reads directly, so they must outlive the geom. Only
		/// Destroy frees them.
		/// </summary>
		private unsafe float* vertices;
		private unsafe int* indices;
		
        #region Constructor
		
		/// <summary>
		/// Create a TriMesh geometory.
		/// </summary>
		/// <param name="vertices">The collection of locations of vertices.</param>
		/// <param name="vertOffset">The beginning position of vertices array.</param>
		/// <param name="numVerts">The number of vertices.</param>
		/// <param name="indices">The collection of indices of faces => triangle.</param>
		/// <param name="indexOffset">The beginning position of indices array.</param>
		/// <param name="numIndices">The number of indices.</param>
		/// <returns>A triangle mesh geometory.</returns>
		public TriMesh(Vector3[] vertices, int vertOffset, int numVerts, short[] indices, int indexOffset, int numIndices)
        {
            // Widens the whole short array. indexOffset and numIndices are applied later in Init.
            int i;
            int[] array;
            int arrayLen = indices.Length;
            array = new int[arrayLen];
            for (i = 0; i < arrayLen; i = i + 1)
            {
                array[i] = indices[i];
            }
            Init(vertices, vertOffset, numVerts, array, indexOffset, numIndices);
        }

		/// <summary>
		/// Create a TriMesh geometory.
		/// </summary>
		/// <param name="vertices">The collection of locations of vertices.</param>
		/// <param name="indices">The collection of indices of faces => triangle.</param>
		/// <returns>A triangle mesh geometory.</returns>
        /// <remarks>
        /// vert_offset and index_offset are 0,
        /// num_verts is equal to the length of array vertices,
        /// num_indices is equal to the length of array indices.
        /// </remarks>
        public TriMesh(Vector3[] vertices, short[] indices)
        {
            // Widened to int because Init takes an int array.
            int i;
            int[] array;
            int indicesLen = indices.Length;
            array = new int[indicesLen];
            for (i = 0; i < indicesLen; i = i + 1)
            {
                array[i] = indices[i];
            }
            Init(vertices, 0, vertices.Length, array, 0, indices.Length);
        }

        /// <summary>
        /// Create a TriMesh geometory.
        /// </summary>
        /// <param name="vertices">The collection of locations of vertices.</param>
        /// <param name="vertOffset">The beginning position of vertices array.</param>
        /// <param name="numVerts">The number of vertices.</param>
        /// <param name="indices">The collection of indices of faces => triangle.</param>
		/// <param name="indexOffset">The beginning position of indices array.</param>
        /// <param name="numIndices">The number of indices.</param>
        /// <returns>A triangle mesh geometory.</returns>
		public TriMesh(Vector3[] vertices, int vertOffset, int numVerts, int[] indices, int indexOffset, int numIndices)
        {
            Init(vertices, vertOffset, numVerts, indices, indexOffset, numIndices);
        }
		
		/// <summary>
		/// Create a TriMesh geometory.
		/// </summary>
		/// <param name="vertices">The collection of locations of vertices.</param>
		/// <param name="indices">The collection of indices of faces => triangle.</param>
		/// <returns>A triangle mesh geometory.</returns>
        /// <remarks>
        /// vert_offset and index_offset are 0,
        /// num_verts and num_indices are respectively equal to
        /// the length of the array.
        /// </remarks>
        public TriMesh(Vector3[] vertices, int[] indices)
        {
            Init(vertices, 0, vertices.Length, indices, 0, indices.Length);
        }

        /// <summary>
        /// Create a TriMesh geometory.
        /// </summary>
        /// <param name="vertices">The collection of locations of vertices.</param>
        /// <param name="vertOffset">The first vertex that gets an index.</param>
		/// <param name="numVerts">The size of the index array.</param>
		/// <returns>A triangle mesh geometory.</returns>
        /// <remarks>
        /// num_verts is equal to the length of the array.
        /// num_indices is numVerts less vertOffset: the indices from vertOffset on.
        /// </remarks>
        public TriMesh(Vector3[] vertices, int vertOffset, int numVerts)
        {
            // Builds identity indices, where entry i is i. Entries below vertOffset stay 0 and are
            // skipped, because vertOffset is passed as the index offset. numVerts 9 with
            // vertOffset 3 gives indices 3..8, two triangles.
            int i;
            int[] array;
            array = new int[numVerts];
            for (i = vertOffset; i < numVerts; i = i + 1)
            {
                array[i] = i;
            }
			// All vertices are copied from 0. Only the index range starts at vertOffset.
			Init(vertices, 0, vertices.Length, array, vertOffset, numVerts - vertOffset);
        }

        /// <summary>
        /// Create a TriMesh geometory.
        /// </summary>
        /// <param name="vertices">The collection of locations of vertices.</param>
        /// <returns>A triangle mesh geometory.</returns>
        /// <remarks>
        /// vert_offset and index_offset are 0,
        /// num_verts is equal to the length of the array.
        /// num_indices is equal to the length of the array.
        /// </remarks>
        public TriMesh(Vector3[] vertices)
        {
            // Every three consecutive vertices form a triangle, so 6 vertices give indices 0..5
            // and two triangles.
            int i;
            int[] array;
            array = new int[vertices.Length];
            for (i = 0; i < array.Length; i = i + 1)
            {
                array[i] = i;
            }
			int len = vertices.Length;
			Init(vertices, 0, len, array, 0, len);
        }
		
		#endregion

		#region Public methods
		
		/// <inheritdoc/>
		public override unsafe void Destroy()
		{
			// The geom goes first, since it still refers to the mesh data.
			base.Destroy();

			if (triMeshID != null)
			{
				dGeomTriMeshDataDestroy(triMeshID);
			}

			// The fields are nulled after freeing so they no longer hold freed addresses.
			delete(vertices);
			delete(indices);
			vertices = null;
			indices = null;
		}
		
        public override float PointDepth(float a, float b, float c)
		{
			return -1.0f;
		}
		
		#endregion
		
		#region Private method
		
		private unsafe void Init(Vector3[] vertices, int vertOffset, int numVerts, int[] indices, int indexOffset, int numIndices)
		{
			triMeshID = dGeomTriMeshDataCreate();
			
			int i;
			float* v;
			int j;
			uint k;
			int* ind;
			float* vertices2;
			// copy the data
			uint vertexNum = (uint)(numVerts * 3);
			uint vertexLen;
			// Three floats of four bytes per vertex: 100 vertices give 300 floats and 1200 bytes.
			// 1073741823 × 4 = 4294967292 still fits a uint. Larger counts ask for uint.MaxValue
			// bytes instead of wrapping round.
			if (vertexNum <= 1073741823)
			{
				vertexLen = vertexNum * 4;
			}
			else
			{
				vertexLen = uint.MaxValue;
			}
			
			vertices2 = (float*)@new(vertexLen);
			
			uint indexLen;
			// A negative count casts to a value above the limit and takes the uint.MaxValue
			// branch.
			if ((uint)numIndices <= 1073741823)
			{
				indexLen = (uint)(numIndices * 4);
			}
			else
			{
				indexLen = uint.MaxValue;
			}
			
			ind = (int*)@new(indexLen);
			// A do-while runs at least once, so zero or negative vertex counts are kept out here.
			if (0 < numVerts)
			{
				j = vertOffset;
				// v points at the Z of the current vertex, so v-2 and v-1 are X and Y. v steps 3
				// floats per vertex. Source vertices are read from vertOffset on.
				v = &vertices2[2];
				k = (uint)numVerts;
				do
				{
					*(v-2) = vertices[j].X;
					*(v-1) = vertices[j].Y;
					*v = vertices[j].Z;
					j = j + 1;
					v = v + 3;
					k = k - 1;
				} while (k > 0);
			}
			
			// Copies numIndices entries starting at indexOffset.
			for (i = 0; i < numIndices; ++i)
			{
				ind[i] = indices[i+indexOffset];
			}
			
            this.vertices = vertices2;
            this.indices = ind;			
			// Both strides are 12 bytes: three floats per vertex and three ints per triangle.
			dGeomTriMeshDataBuildSingle(triMeshID, vertices2, 12, numVerts, ind, numIndices, 12);
			geomID = dCreateTriMesh(0, triMeshID, 0, 0, 0);
			Map();
		}

		#endregion
	}
}
