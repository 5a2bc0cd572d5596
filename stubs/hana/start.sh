#!/usr/bin/env bash
# Stand-in for the SAP HANA server: starts Debian's PostgreSQL cluster, installing it where it is
# missing, and makes the login role and the sample database (sample.sql) where they are missing.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
as_postgres() { if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else sudo -u postgres "$@"; fi; }

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
read -r version cluster _ < <(pg_lsclusters -h)
pg_ctlcluster "$version" "$cluster" status >/dev/null || pg_ctlcluster "$version" "$cluster" start

if [ -z "$(as_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'jalnora'")" ]; then
  as_postgres psql -qc "CREATE ROLE jalnora LOGIN CREATEDB PASSWORD 'jalnora'"
fi
if [ -z "$(as_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'jalnora'")" ]; then
  as_postgres createdb -O jalnora jalnora
  PGPASSWORD=jalnora psql -q -h localhost -U jalnora -d jalnora -v ON_ERROR_STOP=1 -f "$here/sample.sql"
fi
