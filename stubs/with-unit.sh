#!/usr/bin/env bash
# Runs a command beside the unit's stand-in, on a serial line of this machine: builds what is
# missing (ptyioctl.so, ezUnit), starts Xvfb when DISPLAY is empty, makes two socat pty pairs
# (EZBOX_PORT with the stand-in behind it, EZBOX_SILENT_PORT with nothing behind it), starts the
# stand-in with ezUnit/unit-values.txt, exports LD_PRELOAD, runs the command, then ends by their
# ids what it started. The stand-in's lines go to EZUNIT_LOG (default: standard output).
# Usage: stubs/with-unit.sh COMMAND [ARGS...]
set -u
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyioctl.so" ] || gcc -shared -fPIC -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl || exit 1
unit="$here/ezUnit/bin/Debug/net48/ezUnit.exe"
[ -f "$unit" ] || dotnet build "$here/ezUnit/ezUnit.csproj" -nologo -v q || exit 1

pids=()
cleanup()
{
    kill "${pids[@]}" 2>/dev/null
    wait "${pids[@]}" 2>/dev/null
}
trap cleanup EXIT
trap 'exit 130' INT TERM

if [ -z "${DISPLAY:-}" ]; then
    n=90
    while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
    Xvfb ":$n" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
    pids+=($!)
    export DISPLAY=":$n"
fi

export EZBOX_PORT="${EZBOX_PORT:-/dev/ttyUSB90}"
export EZBOX_SILENT_PORT="${EZBOX_SILENT_PORT:-/dev/ttyUSB91}"
side=$(mktemp -d)
socat "pty,raw,echo=0,link=$EZBOX_PORT" "pty,raw,echo=0,link=$side/unit" &
pids+=($!)
socat "pty,raw,echo=0,link=$EZBOX_SILENT_PORT" "pty,raw,echo=0,link=$side/silent" &
pids+=($!)
for i in $(seq 50); do
    [ -e "$side/unit" ] && [ -e "$side/silent" ] && [ -e "$EZBOX_PORT" ] && [ -e "$EZBOX_SILENT_PORT" ] && break
    sleep 0.1
done
exec 3>&1
[ -z "${EZUNIT_LOG:-}" ] || exec 3>"$EZUNIT_LOG"
mono "$unit" "$side/unit" "$here/ezUnit/unit-values.txt" >&3 &
pids+=($!)
sleep 1

export LD_PRELOAD="$here/ptyioctl.so${LD_PRELOAD:+:$LD_PRELOAD}"
"$@"
