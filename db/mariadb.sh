#!/usr/bin/env bash
# Starts MariaDB (the stand-in for SQL Server) in its own data folder on 127.0.0.1 and loads the
# scripts of db/ into it, then creates the SQLite membership file if it is missing. The folder
# (.data) and the port (3307) are those that the App.config files name.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
data=$root/.data
port=3307
sock=$data/mariadb.sock
mkdir -p "$data"
if [ ! -d "$data/mariadb/mysql" ]; then
  mariadb-install-db --user="$(id -un)" --datadir="$data/mariadb" --auth-root-authentication-method=socket > "$data/install.log" 2>&1
fi
if ! mariadb-admin --socket="$sock" -u"$(id -un)" ping > /dev/null 2>&1; then
  nohup mariadbd --no-defaults --user="$(id -un)" --datadir="$data/mariadb" --socket="$sock" \
    --port="$port" --bind-address=127.0.0.1 --pid-file="$data/mariadb.pid" \
    --log-error="$data/mariadb.log" > /dev/null 2>&1 &
  for _ in $(seq 60); do
    mariadb-admin --socket="$sock" -u"$(id -un)" ping > /dev/null 2>&1 && break
    sleep 1
  done
fi
for script in "$root"/db/*.sql; do
  mariadb --socket="$sock" -u"$(id -un)" < "$script"
done
[ -f "$data/membership.db" ] || sqlite3 "$data/membership.db" < "$root/db/membership.sqlite"
echo "MariaDB on 127.0.0.1:$port (data in $data)"
