#!/usr/bin/env bash
# Installs what the build and the tests need, builds the plug-in, the stand-ins and the tests,
# then runs the tests under Mono in a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth gcc"
if ! dpkg -s $packages > /dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
dotnet build tests/Tests.csproj
nuget_packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# The tests write in temporary folders only: the application-data folder is one of them.
export XDG_CONFIG_HOME=$(mktemp -d) TMPDIR=$(mktemp -d)
xvfb-run -a mono "$nuget_packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" build/Tests.dll -noshadow
