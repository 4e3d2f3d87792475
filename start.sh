#!/usr/bin/env bash
# Startet das Juryprogramm MelleNor: baut es, führt es unter Mono aus (MONO_IOMAP=all), ohne Anzeige unter Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 002_MelleNor/MelleNor.csproj -nologo -v q >/dev/null
export MONO_IOMAP=all
exe=002_MelleNor/bin/Debug/net48/MelleNor.exe
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$exe" "$@"
fi
exec xvfb-run -a -s "-screen 0 1280x900x24" mono "$exe" "$@"
