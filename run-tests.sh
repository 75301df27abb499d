#!/bin/bash
# Builds the whole suite (native stand-ins, then the solution) and runs every test under Mono.
# Prints "N passed, N failed" on a line of its own; exits non-zero when the build or a test fails.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
make -s -C stubs/native
dotnet build IGSS.slnx -nologo -v:q -clp:ErrorsOnly
# the stand-in writes into its data folder: the tests get a fresh copy of the sample
if [ -z "$IGSS_DATA" ]; then
  export IGSS_DATA="$PWD/build/${BUILD_SLOT}data"
  rm -rf "$IGSS_DATA" && cp -r stubs/native/sample "$IGSS_DATA"
fi
# the programs keep settings in the Mono registry and app-data folders under HOME: each run gets its own
export HOME="$PWD/build/${BUILD_SLOT}home"
rm -rf "$HOME" && mkdir -p "$HOME"
out=$(mktemp)
set +e
timeout 2400 xvfb-run -a mono build/${BUILD_SLOT}xunit/xunit.console.exe build/${BUILD_SLOT}bin/IGSS.Tests.dll -noappdomain -parallel none -noshadow 2>&1 | tee "$out"
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out" | tail -1)
rm -f "$out"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
failed=$((failed + errors))
passed=$((total - failed - skipped))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
