#!/bin/bash
# Test database servers for this machine only: a PostgreSQL and a Firebird 3
# server on 127.0.0.1, each on a private data folder and a loopback port, with a
# test database in each, and an ODBC DSN (psqlODBC) to the PostgreSQL one.
#
#   .ci/db-services.sh start   install what is missing, start both, create the
#                              test databases, write $PELRETRO_DB_ROOT/env
#   .ci/db-services.sh stop    stop both servers (their data folders stay)
#
# Run as root (Debian 12). Then: . /tmp/pelretro-db/env
set -euo pipefail

ROOT=${PELRETRO_DB_ROOT:-/tmp/pelretro-db}
HOST=127.0.0.1
PG_PORT=${PELRETRO_PG_PORT:-55432}
PG_USER=pelretro
PG_PASSWORD=pelretro
PG_DB=pelretro_test
FB_PORT=${PELRETRO_FB_PORT:-53050}
FB_USER=SYSDBA
FB_PASSWORD=masterkey
ODBC_DSN=PelretroPG
ODBC_DRIVER="PostgreSQL Unicode"

PG_DATA=$ROOT/pg/data
PG_RUN=$ROOT/pg/run
FB_HOME=$ROOT/fb
FB_DB=$FB_HOME/data/pelretro_test.fdb

log() { echo "db-services: $*"; }

port_open() { (exec 3<>"/dev/tcp/$HOST/$1") 2>/dev/null; }

wait_port() {
    local i
    for i in $(seq 1 50); do port_open "$1" && return 0; sleep 0.2; done
    echo "db-services: nothing listens on $HOST:$1" >&2
    return 1
}

install_packages() {
    local pkg missing=()
    for pkg in postgresql firebird3.0-server firebird3.0-utils unixodbc odbc-postgresql; do
        dpkg-query -W -f='${Status}' "$pkg" 2>/dev/null | grep -q 'install ok installed' || missing+=("$pkg")
    done
    [ ${#missing[@]} -eq 0 ] && return 0
    log "installing ${missing[*]}"
    export DEBIAN_FRONTEND=noninteractive
    apt-get install -y -q "${missing[@]}" >/dev/null 2>&1 \
        || { apt-get update -q >/dev/null && apt-get install -y -q "${missing[@]}" >/dev/null; }
}

pg_bin() { ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1; }

as_postgres() { runuser -u postgres -- "$@"; }

start_postgresql() {
    local bin; bin=$(pg_bin)
    mkdir -p "$ROOT/pg"
    chown postgres:postgres "$ROOT/pg"
    if [ ! -f "$PG_DATA/PG_VERSION" ]; then
        log "initdb $PG_DATA"
        as_postgres mkdir -p "$PG_DATA" "$PG_RUN"
        as_postgres "$bin/initdb" -D "$PG_DATA" -U postgres -E UTF8 --locale=C \
            --auth-local=trust --auth-host=scram-sha-256 >/dev/null
        cat >> "$PG_DATA/postgresql.conf" <<EOF
listen_addresses = '$HOST'
port = $PG_PORT
unix_socket_directories = '$PG_RUN'
EOF
    fi
    if ! as_postgres "$bin/pg_ctl" -D "$PG_DATA" status >/dev/null 2>&1; then
        log "starting PostgreSQL on $HOST:$PG_PORT"
        as_postgres "$bin/pg_ctl" -D "$PG_DATA" -l "$ROOT/pg/server.log" -w start >/dev/null
    fi
    wait_port "$PG_PORT"
    local psql=(as_postgres psql -X -q -h "$PG_RUN" -p "$PG_PORT" -U postgres -d postgres -v ON_ERROR_STOP=1)
    if [ -z "$("${psql[@]}" -tAc "SELECT 1 FROM pg_roles WHERE rolname = '$PG_USER'")" ]; then
        "${psql[@]}" -c "CREATE ROLE $PG_USER LOGIN PASSWORD '$PG_PASSWORD'"
    fi
    if [ -z "$("${psql[@]}" -tAc "SELECT 1 FROM pg_database WHERE datname = '$PG_DB'")" ]; then
        "${psql[@]}" -c "CREATE DATABASE $PG_DB OWNER $PG_USER ENCODING 'UTF8'"
    fi
}

# Firebird runs from its own root folder (firebird.conf, security database, lock
# folder), so the packaged service, its port and its SYSDBA password are not used.
fb_env() { env FIREBIRD="$FB_HOME" FIREBIRD_LOCK="$FB_HOME/lock" "$@"; }

fb_running() { [ -f "$FB_HOME/firebird.pid" ] && kill -0 "$(cat "$FB_HOME/firebird.pid")" 2>/dev/null; }

start_firebird() {
    mkdir -p "$FB_HOME/lock" "$FB_HOME/data"
    if [ ! -f "$FB_HOME/security.done" ]; then
        log "creating Firebird root $FB_HOME"
        rm -f "$FB_HOME/security3.fdb"
        local f
        for f in /usr/lib/x86_64-linux-gnu/firebird/3.0/*; do
            case "$f" in *.conf) ;; *) ln -sfn "$f" "$FB_HOME/" ;; esac
        done
        cp /etc/firebird/3.0/plugins.conf /etc/firebird/3.0/databases.conf "$FB_HOME/"
        cat > "$FB_HOME/firebird.conf" <<EOF
RemoteServicePort = $FB_PORT
RemoteBindAddress = $HOST
SecurityDatabase = $FB_HOME/security3.fdb
UdfAccess = Restrict UDF
EOF
        echo "CREATE DATABASE '$FB_HOME/security3.fdb';" | fb_env isql-fb -q -user "$FB_USER"
        fb_env isql-fb -q -user "$FB_USER" -i /usr/share/firebird/3.0/security.sql "$FB_HOME/security3.fdb"
        echo "CREATE OR ALTER USER $FB_USER PASSWORD '$FB_PASSWORD' USING PLUGIN Srp; COMMIT;" \
            | fb_env isql-fb -q -user "$FB_USER" "$FB_HOME/security3.fdb"
        touch "$FB_HOME/security.done"
    fi
    if ! fb_running; then
        log "starting Firebird on $HOST:$FB_PORT"
        ! port_open "$FB_PORT" || { echo "db-services: $HOST:$FB_PORT is taken" >&2; return 1; }
        (cd "$FB_HOME" && setsid bash -c 'echo $$ >firebird.pid; exec env FIREBIRD="$0" FIREBIRD_LOCK="$0/lock" /usr/sbin/firebird' \
            "$FB_HOME" >"$FB_HOME/server.log" 2>&1 </dev/null &)
    fi
    wait_port "$FB_PORT"
    if [ ! -f "$FB_DB" ]; then
        log "creating $FB_DB"
        echo "CREATE DATABASE '$HOST/$FB_PORT:$FB_DB' USER '$FB_USER' PASSWORD '$FB_PASSWORD' DEFAULT CHARACTER SET UTF8;" \
            | env -u FIREBIRD isql-fb -q
    fi
}

register_odbc() {
    odbcinst -u -s -l -n "$ODBC_DSN" >/dev/null 2>&1 || true
    odbcinst -i -s -l -r >/dev/null <<EOF
[$ODBC_DSN]
Description = Pelretro test database (PostgreSQL)
Driver = $ODBC_DRIVER
Servername = $HOST
Port = $PG_PORT
Database = $PG_DB
EOF
}

write_env() {
    cat > "$ROOT/env" <<EOF
export PELRETRO_DB_HOST=$HOST
export PELRETRO_PG_PORT=$PG_PORT
export PELRETRO_PG_USER=$PG_USER
export PELRETRO_PG_PASSWORD=$PG_PASSWORD
export PELRETRO_PG_DB=$PG_DB
export PELRETRO_FB_PORT=$FB_PORT
export PELRETRO_FB_USER=$FB_USER
export PELRETRO_FB_PASSWORD=$FB_PASSWORD
export PELRETRO_FB_DB=$FB_DB
export PELRETRO_ODBC_DSN=$ODBC_DSN
export PELRETRO_ODBC_DRIVER='$ODBC_DRIVER'
export PELRETRO_ODBC_CONNECTION='DRIVER={$ODBC_DRIVER};SERVER=$HOST;PORT=$PG_PORT;DATABASE=$PG_DB;UID=$PG_USER;PWD=$PG_PASSWORD'
EOF
    cat "$ROOT/env"
}

stop_all() {
    if [ -f "$PG_DATA/PG_VERSION" ] && as_postgres "$(pg_bin)/pg_ctl" -D "$PG_DATA" status >/dev/null 2>&1; then
        log "stopping PostgreSQL"
        as_postgres "$(pg_bin)/pg_ctl" -D "$PG_DATA" -m fast -w stop >/dev/null
    fi
    if fb_running; then
        log "stopping Firebird"
        local pid; pid=$(cat "$FB_HOME/firebird.pid")
        kill "$pid"
        for _ in $(seq 1 25); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        kill -0 "$pid" 2>/dev/null && kill -9 "$pid"
    fi
    rm -f "$FB_HOME/firebird.pid"
}

case "${1:-}" in
    start)
        [ "$(id -u)" -eq 0 ] || { echo "db-services: run as root" >&2; exit 1; }
        install_packages
        mkdir -p "$ROOT"
        chmod 755 "$ROOT"
        start_postgresql
        start_firebird
        register_odbc
        write_env
        ;;
    stop)
        stop_all
        ;;
    *)
        echo "usage: $0 start|stop" >&2
        exit 2
        ;;
esac
