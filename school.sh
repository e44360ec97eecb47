#!/bin/bash
# ./school.sh test | db | site | stop | client [ADDRESS] [SECONDS]
set -e
cd "$(dirname "$0")"
WEB=$PWD/001_SilverlightApplicationSchool/SilverlightApplicationSchool.Web
export MONO_IOMAP=all

db() {
    pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
    su postgres -c "psql -q" <<'SQL'
SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = 'School';
DROP DATABASE IF EXISTS "School";
DO $$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'school') THEN CREATE ROLE school LOGIN PASSWORD 'school'; END IF; END $$;
CREATE DATABASE "School" OWNER school;
SQL
    PGPASSWORD=school psql -q -h 127.0.0.1 -U school -d School -v ON_ERROR_STOP=1 -f "$WEB/School.sql" >/dev/null
}

case "$1" in
    db) db ;;
    test)
        dotnet build School.slnx
        db
        dotnet test School.slnx --no-build
        ;;
    *) echo "usage: $0 test|db"; exit 2 ;;
esac
