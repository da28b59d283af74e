#!/bin/bash
# Builds the site and its tests, makes a fresh database from src/App_Data/Database1.sql and runs
# the tests. The runner is copied beside them and runs them in its own application domain, so that
# the settings of src/Web.config, given to it as its own, are what every test reads.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj
rm -f tests/bin/Database1.db
sqlite3 tests/bin/Database1.db < src/App_Data/Database1.sql
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/{xunit.console.exe,*.dll} tests/bin/
cp src/Web.config tests/bin/xunit.console.exe.config
mono tests/bin/xunit.console.exe tests/bin/Tests.dll -noappdomain
