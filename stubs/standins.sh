# Sourced by run.sh and test.sh: starts the realm and web-service stand-ins unless their ports
# already answer, and stops the ones it started when the calling script ends.
# Ports: WS_PORT (8090, as Data/WebService.ini names it) and REALM_PORT (7000); data in RUN_DATA.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
ws_port=${WS_PORT:-8090}
realm_port=${REALM_PORT:-7000}
data=${RUN_DATA:-$root/run}
started=()

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_for() { for _ in $(seq 1 150); do listening "$1" && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; return 1; }
stop_standins() { for pid in "${started[@]+"${started[@]}"}"; do kill "$pid" 2>/dev/null || true; done; }

start_standins() {
  trap stop_standins EXIT
  mkdir -p "$data"
  if ! listening "$realm_port"; then
    mono "$root/stubs/RealmServer/bin/Debug/net48/RealmServer.exe" "$realm_port" >>"$data/realm.log" 2>&1 &
    started+=($!)
    wait_for "$realm_port"
  fi
  if ! listening "$ws_port"; then
    dotnet "$root/stubs/GameWebService/bin/Debug/net10.0/GameWebService.dll" "$data" \
      "$root/WelmeTix/Data/Items.xml" "127.0.0.1:$realm_port" --urls "http://127.0.0.1:$ws_port" >>"$data/webservice.log" 2>&1 &
    started+=($!)
    wait_for "$ws_port"
  fi
}
