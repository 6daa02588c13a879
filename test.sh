#!/usr/bin/env bash
# Builds the solution and runs its tests against MariaDB and the SecurityAgent host; a host
# that already runs (./start.sh) is used as it is, else one is started for the run.
set -euo pipefail
cd "$(dirname "$0")"
db/mariadb.sh
dotnet build Security.slnx -nologo
if ! (exec 3<> /dev/tcp/127.0.0.1/8731) 2> /dev/null; then
  mono SecurityAgent.Server/bin/Debug/net48/SecurityAgent.Server.exe > .data/host.log 2>&1 &
  host=$!
  trap 'kill $host' EXIT
  for _ in $(seq 60); do
    (exec 3<> /dev/tcp/127.0.0.1/8731) 2> /dev/null && break
    sleep 1
  done
fi
dotnet test Security.slnx --no-build
