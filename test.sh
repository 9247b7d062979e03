#!/usr/bin/env bash
# Builds everything and runs the tests under a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
xvfb-run -a dotnet test DrameRex.sln
