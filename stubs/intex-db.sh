#!/usr/bin/env bash
# Sets up the stand-in for the INTEX database: PostgreSQL from Debian's packages, role and
# database intex (password intex), loaded with stubs/intex.sql. Safe to run twice.
set -euo pipefail
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$version main " || pg_createcluster "$version" main
pg_ctlcluster "$version" main status >/dev/null || pg_ctlcluster "$version" main start
sql() { (cd / && runuser -u postgres -- psql -qtAX -v ON_ERROR_STOP=1 -c "$1"); }
[ "$(sql "select 1 from pg_roles where rolname = 'intex'")" = 1 ] || sql "create role intex login password 'intex'"
[ "$(sql "select 1 from pg_database where datname = 'intex'")" = 1 ] || sql "create database intex owner intex"
PGPASSWORD=intex PGOPTIONS="-c client_min_messages=warning" psql -qX -v ON_ERROR_STOP=1 -h localhost -U intex -d intex -f "$(dirname "$0")/intex.sql"
