#!/usr/bin/env bash
# Builds every project of the suite (All.slnx) and runs all test assemblies with xunit's console
# runner under Mono, inside Xvfb so that tests which open forms have a display.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build All.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a mono "$runner" artifacts/bin/*.Tests/debug/*.Tests.dll -noshadow -parallel none
