#!/usr/bin/env bash
# Baut Bibliothek, Programm und Tests und führt alle Tests unter Mono (Xvfb) aus.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe"
# Monos Dateidialog weicht auf ~/Desktop aus, wenn sein zuletzt benutzter Ordner (ein gelöschter Testordner) fehlt
mkdir -p "$HOME/Desktop"
cd tests/bin/Debug/net48
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" Tests.dll -parallel none "$@" | tee /tmp/xunit-$$.log
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: [0-9]*, Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3/p' /tmp/xunit-$$.log |
  awk '{print "Tests: " ($1-$2-$3) " passed, " $2 " failed"}'
rm -f /tmp/xunit-$$.log
exit $rc
