#!/usr/bin/env bash
# Builds everything and runs every test against a throwaway MariaDB on 127.0.0.1 and an Xvfb
# display; both are stopped after the run. Extra arguments go to the xunit runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build VsIntegration.sln -nologo -v q
scripts/db.sh start --sample
trap 'scripts/db.sh stop' EXIT
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
xvfb-run -a -s "-screen 0 1280x1024x24" \
  mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll "$@"
