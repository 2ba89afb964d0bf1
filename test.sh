#!/usr/bin/env bash
# Builds everything and runs the tests under Mono (with a virtual display for the WinForms parts).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Enterprise.sln -c Release -nologo -v quiet
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -parallel none "$@"
