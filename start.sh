#!/usr/bin/env bash
# Builds if needed and starts the program from out/ (under Xvfb where there is no display: xvfb-run -a ./start.sh).
cd "$(dirname "$0")"
[ -f out/VSM_Tool.exe ] || bash build.sh || exit 1
cd out
if [ -n "${VSM_DEVICE_SHIM:-}" ]; then export LD_PRELOAD="$VSM_DEVICE_SHIM${LD_PRELOAD:+:$LD_PRELOAD}"; fi
MONO_IOMAP=all exec mono VSM_Tool.exe "$@"
