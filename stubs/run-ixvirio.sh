#!/bin/sh
# Runs IxviRio against the stand-in GPS receiver instead of a receiver on a serial port: a socat
# pseudo-terminal pair stands in for the cable, one end linked as bin/COM1 (the port name IxviRio
# opens in its working folder), stubs/GPSEmpfaenger writes to the other end once a second, and
# stubs/ptyshim/ptyshim.so (LD_PRELOAD) lets Mono's SerialPort open a pseudo-terminal.
#
#   stubs/run-ixvirio.sh [nmea|sirf] [latitude longitude height]
#
# Build first with `dotnet build Tordevik.slnx`. Needs socat, gcc, mono.
set -e
cd "$(dirname "$0")/.."
ROOT=$(pwd)
PROTO=${1:-nmea}
LAT=${2:-53.5511}
LON=${3:-9.9937}
HGT=${4:-85.0}

SHIM=$ROOT/stubs/ptyshim/ptyshim.so
[ -f "$SHIM" ] || gcc -shared -fPIC -O2 -o "$SHIM" stubs/ptyshim/ptyshim.c -ldl
RECV=$(ls stubs/GPSEmpfaenger/bin/*/GPSEmpfaenger.exe 2>/dev/null | head -n 1)
if [ ! -f bin/IxviRio.exe ] || [ -z "$RECV" ]; then
    echo "bin/IxviRio.exe or GPSEmpfaenger.exe missing: run dotnet build Tordevik.slnx first" >&2
    exit 1
fi

TMP=$(mktemp -d)
socat pty,raw,echo=0,link="$ROOT/bin/COM1" pty,raw,echo=0,link="$TMP/GPS" &
SOCAT=$!
RPID=
cleanup() {
    [ -n "$RPID" ] && kill "$RPID" 2>/dev/null
    kill "$SOCAT" 2>/dev/null
    rm -rf "$TMP" "$ROOT/bin/COM1"
}
trap cleanup EXIT INT TERM
i=0
while [ ! -e "$TMP/GPS" ] && [ $i -lt 50 ]; do sleep 0.1; i=$((i + 1)); done

mono "$RECV" "$TMP/GPS" "$PROTO" "$LAT" "$LON" "$HGT" &
RPID=$!

echo "Stand-in receiver: $PROTO at $LAT $LON, height $HGT m, on COM1."
echo "In IxviRio choose Auswahl > Einstellungen: port COM1 and protocol $PROTO (any baud rate), then verbinden."
cd bin
if [ -n "$DISPLAY" ]; then
    LD_PRELOAD="$SHIM" mono IxviRio.exe
else
    LD_PRELOAD="$SHIM" xvfb-run -a mono IxviRio.exe
fi
