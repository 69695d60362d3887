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
# One X server for the whole run (a class's own xvfb-run -a now and then could not open its display on a busy
# machine); -displayfd gives its display number once it takes connections.
rm -f xvfb-display
Xvfb -displayfd 8 -screen 0 1280x1024x24 -nolisten tcp 8>xvfb-display 2>/dev/null &
xvfb=$!
trap 'kill $xvfb 2>/dev/null' EXIT
while [ ! -s xvfb-display ] && kill -0 $xvfb 2>/dev/null; do sleep 0.1; done
export DISPLAY=:$(cat xvfb-display)
# The output goes to a file, not through a pipe: board stand-ins a test started outlive a test process that
# aborts, and they would hold a pipe open. After each run this run's boards (its port range) are stopped.
run_tests() {
  local log=$1 waited=0 crashed=0; shift
  # (no gdb backtrace on a native abort: Mono's crash report was seen to hang until the timeout; it still hangs at
  # times, so a process that reported a native crash is stopped 10 s later; any run after 900 s)
  LD_PRELOAD="$shim${LD_PRELOAD:+:$LD_PRELOAD}" MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace setsid \
    mono xunit.console.exe VSMTool.Tests.dll -parallel none -noshadow -noappdomain "$@" > "$log" 2>&1 &
  local pid=$!
  while kill -0 "$pid" 2>/dev/null; do
    grep -q "Native Crash Reporting" "$log" && crashed=$((crashed + 1))
    if [ "$crashed" -gt 10 ] || [ $((waited += 1)) -gt 900 ]; then kill -9 -- -"$pid"; break; fi
    sleep 1
  done
  wait "$pid"
  cat "$log"
  pkill -f "link=/dev/ttyUSB${slot}[0-9][0-9][0-9]," 2>/dev/null
}
# libgdiplus is not thread-safe (README, Mono differences): now and then a test process aborts in its heap
# ("Native Crash Reporting", no summary). Such a run is run again (at most twice), and says so; a failed test is not.
run_with_rerun() {
  local log=$1
  for try in 1 2 3; do
    run_tests "$@"
    if grep -q "Total: " "$log" || ! grep -q "Native Crash Reporting" "$log" || [ "$try" = 3 ]; then return; fi
    cp "$log" "${log%.log}.aborted-$try.log"
    echo "the test process aborted natively (${log%.log}.aborted-$try.log); running it once more"
  done
}
rm -f test-output*.log
if [ $# -gt 0 ]; then
  run_with_rerun test-output.log "$@"
else
  # Without arguments each test class runs in a process of its own, so that an abort costs one class's rerun.
  classes=$(csharp -e 'foreach (var t in System.Reflection.Assembly.LoadFrom("VSMTool.Tests.dll").GetTypes())
    foreach (var m in t.GetMethods()) if (m.GetCustomAttributesData().Any(a => a.AttributeType.Name == "FactAttribute"
      || a.AttributeType.Name == "TheoryAttribute")) { System.Console.WriteLine(t.FullName); break; }')
  for c in $classes; do
    run_with_rerun "test-output-$c.log" -class "$c"
    cat "test-output-$c.log" >> test-output.log
    # a class whose process gave no summary (aborted three times, or timed out) counts as a failure
    grep -q "Total: " "test-output-$c.log" || echo "NO SUMMARY: $c" | tee -a test-output.log
  done
fi
cd ..
python3 - <<'PY'
import re
text = open('out/test-output.log', errors='replace').read()
m = re.findall(r'Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)', text)
if not m:
    print("0 passed, 1 failed")
    raise SystemExit(1)
total, errors, failed, skipped = (sum(int(r[i]) for r in m) for i in range(4))
passed = total - errors - failed - skipped
errors += text.count('NO SUMMARY: ')
if skipped:
    print(f"{skipped} skipped")
print(f"{passed} passed, {failed + errors} failed")
raise SystemExit(1 if failed + errors or not total else 0)
PY
