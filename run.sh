#!/usr/bin/env bash
# Starts the web-service and realm stand-ins (unless they already run), then the client:
#   ./run.sh <user> <password>    (no arguments: the launcher stand-in starts instead)
# Users are kept in run/users.xml.
set -eu
source "$(dirname "$0")/stubs/standins.sh"
[ $# -gt 0 ] && start_standins
cd "$root/002_WelmeTix/Bin"
MONO_IOMAP=all mono WelmeTix.exe "$@"
