#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v quiet
xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -noappdomain
