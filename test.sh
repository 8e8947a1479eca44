#!/usr/bin/env bash
# Builds every project of MetWeather.sln and runs the tests under Mono in Xvfb.
set -eu
cd "$(dirname "$0")"
dotnet build MetWeather.sln -nologo -v q
export MONO_IOMAP=all LANG=en_US.UTF-8
stubs/backslash-links.sh tests/MetWeather.Tests/bin/Debug/net48
out=$(mktemp)
set +e
xvfb-run -a -s "-screen 0 1024x768x24" mono tests/MetWeather.Tests/bin/Debug/net48/xunit.console.exe \
  tests/MetWeather.Tests/bin/Debug/net48/MetWeather.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
sum=$(grep -E "Total: [0-9]+" "$out" | tail -1)
total=$(echo "$sum" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$sum" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$sum" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
echo "$((total - failed)) passed, $((failed + errors)) failed"
rm -f "$out"
exit $rc
