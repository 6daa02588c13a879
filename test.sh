#!/usr/bin/env bash
# Builds the solution and runs its tests, with MariaDB started and db/ loaded first.
set -euo pipefail
cd "$(dirname "$0")"
db/mariadb.sh
dotnet build Security.slnx
dotnet test Security.slnx --no-build
