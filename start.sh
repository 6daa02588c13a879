#!/usr/bin/env bash
# Starts SecurityAgent: MariaDB with db/ loaded and the membership file, then the host, which
# runs in the foreground until it is stopped (append & to run it in the background).
set -euo pipefail
cd "$(dirname "$0")"
db/mariadb.sh
dotnet build SecurityAgent.Server/SecurityAgent.Server.csproj -nologo -v q
exec mono SecurityAgent.Server/bin/Debug/net48/SecurityAgent.Server.exe
