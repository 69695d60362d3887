#!/usr/bin/env bash
# Builds everything and runs the tests under Mono; the last line is 'N passed, N failed'.
set -u
cd "$(dirname "$0")"
bash build.sh || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rm -f out/TestResult.xml
cd out
# The board stand-in's pty opens in Mono only with the modem-line shim (stubs/device/ptyshim.c).
shim=""; [ -f ptyshim.so ] && shim="$PWD/ptyshim.so"
LD_PRELOAD="$shim${LD_PRELOAD:+:$LD_PRELOAD}" MONO_IOMAP=all xvfb-run -a timeout -k 10 900 mono "$runner" VSMTool.Tests.dll -xml TestResult.xml -parallel none -noshadow "$@"
rc=$?
cd ..
if [ -f out/TestResult.xml ]; then
  python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse('out/TestResult.xml').getroot()
p = f = s = 0
for a in r.iter('assembly'):
    p += int(a.get('passed', 0)); f += int(a.get('failed', 0)) + int(a.get('errors', 0)); s += int(a.get('skipped', 0))
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else ""))
raise SystemExit(1 if f else 0)
PY
  xrc=$?
  # The result file is written when the last test has run; a runner that then hangs at exit (threads of the
  # program left running) is ended by the timeout, and the counts decide.
  [ $rc -eq 124 ] || [ $rc -eq 137 ] && { echo "runner ended by timeout after writing its results" >&2; rc=$xrc; }
  [ $xrc -ne 0 ] && rc=1
else
  echo "0 passed, 1 failed"
  exit 1
fi
exit $rc
