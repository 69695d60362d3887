#!/usr/bin/env bash
# Starts the sensor board stand-in on a pseudo-terminal linked as /dev/ttyUSB<n> (socat joins the pty to board.py).
# Usage: stubs/device/start-board.sh [n] [logfile] [board.py options ...]
#   n        the port number, default 0 (-> /dev/ttyUSB0; VSM_BOARD_LINK overrides the whole path)
#   logfile  where the board logs what it receives and sends (default: stderr)
# Prints "BOARD READY <link>" once the port can be opened; stops (and removes the link) on kill/Ctrl-C.
# Open the port from Mono with LD_PRELOAD=out/ptyshim.so (./start.sh does it when VSM_DEVICE_SHIM is set).
set -u
here="$(cd "$(dirname "$0")" && pwd)"
n="${1:-0}"
# VSM_BOARD_OFFSET (set by test.sh for its run) is added to n, so test runs side by side use different ports.
n=$(( n + ${VSM_BOARD_OFFSET:-0} ))
log="${2:-}"
shift $(( $# > 2 ? 2 : $# ))
link="${VSM_BOARD_LINK:-/dev/ttyUSB$n}"

command -v socat >/dev/null || { echo "start-board: socat is not installed (apt-get install socat)" >&2; exit 1; }
if [ -L "$link" ]; then rm -f "$link"; fi
if [ -e "$link" ]; then echo "start-board: $link exists and is not a link" >&2; exit 1; fi

board="python3 $here/board.py --watch-pid $$"
if [ -n "$log" ]; then board="$board --log $log"; fi
if [ $# -gt 0 ]; then board="$board $*"; fi

socat -d "PTY,link=$link,raw,echo=0,mode=666" "EXEC:$board" &
socat_pid=$!

cleanup() {
  trap - EXIT TERM INT HUP
  if kill -0 "$socat_pid" 2>/dev/null; then kill "$socat_pid" 2>/dev/null; wait "$socat_pid" 2>/dev/null; fi
  if [ -L "$link" ]; then rm -f "$link"; fi
}
trap cleanup EXIT
trap 'cleanup; exit 0' TERM INT HUP

for _ in $(seq 1 100); do
  [ -L "$link" ] && break
  kill -0 "$socat_pid" 2>/dev/null || { echo "start-board: socat failed" >&2; exit 1; }
  sleep 0.05
done
[ -L "$link" ] || { echo "start-board: $link did not appear" >&2; exit 1; }
echo "BOARD READY $link"
wait "$socat_pid"
