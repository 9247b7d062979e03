#!/usr/bin/env bash
# Builds the program and starts it.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src/DrameRex.csproj -v q -nologo
dotnet build src/IDGecis/IDGecis.csproj -v q -nologo
cd src/bin/Debug
exec mono DrameRex.exe
