#!/usr/bin/env bash
# Builds native ODE 0.16.2 in single precision (dReal = float) from Debian's `ode` source package,
# into native/build/libode.so. Skipped when that file is already built. Never use Debian's binary
# libode8 / libode-dev: they are double precision.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
out="$here/build"
[ -f "$out/libode.so" ] && exit 0
mkdir -p "$out/src"
cd "$out/src"
# A deb-src entry for the machine's own Debian suite, copied from its deb entries, when none is there.
if ! grep -rqs -e '^Types:.*deb-src' -e '^deb-src' /etc/apt/sources.list /etc/apt/sources.list.d/; then
  for f in /etc/apt/sources.list.d/*.sources; do
    [ -f "$f" ] && sed 's/^Types: deb$/Types: deb-src/' "$f" > "${f%.sources}-src.sources"
  done
  lines=$(sed -n 's/^deb /deb-src /p' /etc/apt/sources.list /etc/apt/sources.list.d/*.list 2>/dev/null || true)
  [ -z "$lines" ] || echo "$lines" > /etc/apt/sources.list.d/ode-src.list
fi
apt-get update -qq
apt-get source --download-only ode
tar xf ode_*.orig.tar.*
cd "$(find . -maxdepth 1 -type d -name 'ode-*' | head -n 1)"
mkdir -p build && cd build
cmake .. -DODE_DOUBLE_PRECISION=OFF -DODE_WITH_DEMOS=OFF -DODE_WITH_TESTS=OFF -DCMAKE_BUILD_TYPE=Release > /dev/null
make -j"$(nproc)" > /dev/null
cp -L libode.so "$out/libode.so"
