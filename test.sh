#!/usr/bin/env bash
# Builds everything, starts the stand-ins with a fresh users file and runs the tests under Xvfb
# with Mono.
set -eu
source "$(dirname "$0")/stubs/standins.sh"
cd "$root"
dotnet build WelmeTix.slnx
RUN_DATA=$(mktemp -d)
data=$RUN_DATA
start_standins
MONO_IOMAP=all xvfb-run -a dotnet test tests/WelmeTix.Tests/WelmeTix.Tests.csproj --no-build
