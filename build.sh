#!/usr/bin/env bash
# Builds everything (the program, the tests, and the stand-ins under stubs/) and runs the tests.
# Windows open during some tests: run it under a display, e.g. `xvfb-run -a bash build.sh`.
set -euo pipefail
cd "$(dirname "$0")"
CONFIG=${CONFIG:-Release}
OUT=src/bin/$CONFIG/net48
dotnet build tests/LiAr.Tests.csproj -c "$CONFIG" -nologo -v q
if [ -f stubs/Makefile ]; then
    make -s -C stubs OUT="$PWD/$OUT"
    cp "$OUT"/*.so "$OUT"/processing.dll "$OUT"/lispeakers tests/bin/$CONFIG/net48/ 2>/dev/null || true
fi
cd tests/bin/$CONFIG/net48
[ -f libptyioctl.so ] && export LD_PRELOAD="$PWD/libptyioctl.so"
# The runner is started from the tests' folder, so that Application.StartupPath finds modsch.xsd there.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* .
# No X input method: with two UI threads (splash and main window), Xlib's input-method filter can crash.
MONO_WINFORMS_XIM_STYLE=disabled MONO_IOMAP=all mono xunit.console.exe LiAr.Tests.dll -noshadow "$@"
