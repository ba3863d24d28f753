#!/usr/bin/env bash
# Builds everything and runs all tests: the pty shim that lets Mono's SerialPort open the stand-in
# receiver's pseudo-terminal, then the solution's tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl
dotnet build Tordevik.slnx
LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so" xvfb-run -a dotnet test Tordevik.slnx --no-build
