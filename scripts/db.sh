#!/usr/bin/env bash
# Throwaway MariaDB on 127.0.0.1 for the tests and the example.
#   scripts/db.sh start [--sample]   start it (once) and, with --sample, (re)load tests/sample.sql
#   scripts/db.sh stop               stop it and remove its data directory
# Settings: MYSQL_PORT (default 3307), MYSQL_PASSWORD (default secret).
set -euo pipefail
port=${MYSQL_PORT:-3307}
password=${MYSQL_PASSWORD:-secret}
dir=${TMPDIR:-/tmp}/mariadb-$port
root=$(cd "$(dirname "$0")/.." && pwd)
client() { mariadb --no-defaults --socket="$dir/sock" -uroot "$@"; }

case "${1:-}" in
  start)
    if ! client -e 'select 1' >/dev/null 2>&1; then
      rm -rf "$dir" && mkdir -p "$dir/data"
      mariadb-install-db --no-defaults --user=root --datadir="$dir/data" >"$dir/install.log" 2>&1
      setsid mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$dir/sock" \
        --pid-file="$dir/pid" --bind-address=127.0.0.1 --port="$port" \
        >"$dir/server.log" 2>&1 &
      for _ in $(seq 60); do client -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
      # root keeps socket login for this script and gets the password for TCP.
      client -e "ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('$password');
        CREATE USER root@'127.0.0.1' IDENTIFIED BY '$password';
        GRANT ALL ON *.* TO root@'127.0.0.1' WITH GRANT OPTION;" || { cat "$dir/server.log" >&2; exit 1; }
    fi
    if [ "${2:-}" = --sample ]; then client <"$root/tests/sample.sql"; fi
    ;;
  stop)
    if [ -f "$dir/pid" ]; then
      pid=$(cat "$dir/pid")
      kill "$pid" 2>/dev/null || true
      while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
    fi
    rm -rf "$dir"
    ;;
  *) echo "usage: $0 start [--sample] | stop" >&2; exit 2 ;;
esac
