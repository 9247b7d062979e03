#!/usr/bin/env bash
# Builds the program, starts the SQL Server stand-in (once), sets up the company database on first use
# (an existing one is left as it is) and starts the program from its output folder.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DrameRex.sln -v q -nologo
SQL="dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"
mkdir -p data
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  $SQL serve --port 14330 --data data --instance DRAMEREX > data/sqlserver.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
$SQL setup --data data --instance DRAMEREX --company DRAMEREX --scripts db
cd src/bin/Debug
exec mono DrameRex.exe
