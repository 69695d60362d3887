#!/usr/bin/env bash
# Builds everything and runs the tests under Mono; the last line is 'N passed, N failed'.
set -u
cd "$(dirname "$0")"
bash build.sh || { echo "0 passed, 1 failed"; exit 1; }
runner=$(dirname "$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)")
cd out
# The runner runs from the program folder, in its own domain, with the test assembly's configuration: the
# views' finalizers (TemplateViewClass stops its stream) outlast a test domain's unload, and the runner's
# summary is printed before the process ends.
cp "$runner"/xunit.console.exe "$runner"/xunit.runner.reporters.net452.dll "$runner"/xunit.runner.utility.net452.dll .
cp VSMTool.Tests.dll.config xunit.console.exe.config
rm -f test-output.log
# Each run takes its own range of board ports (start-board.sh adds VSM_BOARD_OFFSET to n): two runs side by side
# would otherwise take over each other's /dev/ttyUSB<n>, and a connect dialog that cannot open its port waits
# on its error box. The slot is held (flock) while the run lasts.
for slot in $(seq 1 60); do
  exec 9>"/tmp/vsm-test-boards-$slot.lock"
  flock -n 9 && break
done
export VSM_BOARD_OFFSET=$((slot * 1000))
# The board stand-in's pty opens in Mono only with the modem-line shim (stubs/device/ptyshim.c).
shim=""; [ -f ptyshim.so ] && shim="$PWD/ptyshim.so"
# The output goes to a file, not through a pipe: board stand-ins a test started outlive a test process that
# aborts, and they would hold a pipe open. After each run this run's boards (its port range) are stopped.
run_tests() {
  # (no gdb backtrace on a native abort: Mono's crash report was seen to hang until the timeout)
  LD_PRELOAD="$shim${LD_PRELOAD:+:$LD_PRELOAD}" MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace xvfb-run -a timeout -k 10 900 \
    mono xunit.console.exe VSMTool.Tests.dll -parallel none -noshadow -noappdomain "$@" > test-output.log 2>&1
  cat test-output.log
  pkill -f "link=/dev/ttyUSB${slot}[0-9][0-9][0-9]," 2>/dev/null
}
run_tests "$@"
# libgdiplus is not thread-safe (README, Mono differences): now and then the test process aborts in its heap
# ("Native Crash Reporting", no summary). Such a run is run once more, and says so; a failed test is not.
if ! grep -q "Total: " test-output.log && grep -q "Native Crash Reporting" test-output.log; then
  cp test-output.log test-output.aborted.log
  echo "the test process aborted natively (test-output.aborted.log); running the tests once more"
  run_tests "$@"
fi
cd ..
python3 - <<'PY'
import re
text = open('out/test-output.log', errors='replace').read()
m = re.findall(r'Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)', text)
if not m:
    print("0 passed, 1 failed")
    raise SystemExit(1)
total, errors, failed, skipped = map(int, m[-1])
passed = total - errors - failed - skipped
if skipped:
    print(f"{skipped} skipped")
print(f"{passed} passed, {failed + errors} failed")
raise SystemExit(1 if failed + errors or not total else 0)
PY
