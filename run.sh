#!/usr/bin/env bash
# Starts Host.exe, the stand-in for the native host, with a command and its arguments
# (no command lists them). Builds first when a source is newer than Host.exe.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
host=stubs/Host/bin/Release/net48/Host.exe
if [ ! -f "$host" ] || [ -n "$(find 0*/src modules stubs -newer "$host" -type f -not -path '*/bin/*' -not -path '*/obj/*' -print -quit)" ]; then
  if ! out=$(dotnet build Enterprise.sln -c Release -nologo -v quiet 2>&1); then echo "$out" >&2; exit 1; fi
  touch "$host"
fi
exec mono "$host" "$@"
