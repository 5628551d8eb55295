#!/usr/bin/env bash
# Starts the web-service and realm stand-ins (unless they already run), then the client:
#   ./run.sh <user> <password>    (no arguments: the launcher stand-in starts instead)
# Users are kept in run/users.xml.
set -eu
source "$(dirname "$0")/stubs/standins.sh"
[ $# -gt 0 ] && start_standins
# Each user's client runs from a folder of its own under $data/clients, linked to the built Bin
# and to Data's files, so that two users' clients on this machine keep their usage logs
# (Data/SliderParty.uer) apart, as two players' installations do.
client="$data/clients/${1:-launcher}"
mkdir -p "$client/Data"
cp -rs --remove-destination "$root/WelmeTix/Bin" "$client/"
ln -sf "$root"/WelmeTix/Data/*.xml "$root"/WelmeTix/Data/*.ini "$client/Data/"
cd "$client/Bin"
MONO_IOMAP=all mono WelmeTix.exe "$@"
