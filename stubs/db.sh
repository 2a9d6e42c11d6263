#!/usr/bin/env bash
# Stand-in for the HANA server: starts PostgreSQL if it is not running, makes role gam (password
# gam) if it is missing, and a fresh database gam made from stubs/hana.sql and stubs/gam.sql.
set -e
cd "$(dirname "$0")"
if ! pg_isready -q -h localhost; then
	# No server answers, so a socket lock left by one that was stopped is stale: its pid may now be
	# another process's, and PostgreSQL would refuse to start beside it.
	rm -f /var/run/postgresql/.s.PGSQL.5432.lock
	service postgresql start
fi
runuser -u postgres -- psql -q -c "DO \$\$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'gam') THEN CREATE ROLE gam LOGIN PASSWORD 'gam' CREATEDB; END IF; END \$\$"
export PGPASSWORD=gam
psql -q -h localhost -U gam -d postgres -c "DROP DATABASE IF EXISTS gam WITH (FORCE)" -c "CREATE DATABASE gam"
psql -q -h localhost -U gam -d gam -v ON_ERROR_STOP=1 -f hana.sql -f gam.sql
