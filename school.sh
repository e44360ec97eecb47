#!/bin/bash
# ./school.sh test | db | site | stop | client [SITE-ADDRESS] [SECONDS]
set -e
cd "$(dirname "$0")"
WEB=$PWD/SilverlightApplicationSchool.Web
export MONO_IOMAP=all
export SCHOOL_SITE=${SCHOOL_SITE:-http://127.0.0.1:8080/}

db() {
    pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
    su postgres -c "psql -q -o /dev/null" <<'SQL'
SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = 'School';
DROP DATABASE IF EXISTS "School";
DO $$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'school') THEN CREATE ROLE school LOGIN PASSWORD 'school'; END IF; END $$;
CREATE DATABASE "School" OWNER school;
SQL
    PGPASSWORD=school psql -q -h 127.0.0.1 -U school -d School -v ON_ERROR_STOP=1 -f "$WEB/School.sql" >/dev/null
}

site() {
    stop
    (cd "$WEB" && exec setsid fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:9000 >/tmp/school-fastcgi.log 2>&1 & echo $! >/tmp/school-fastcgi.pid)
    nginx -p "$WEB/" -c nginx.conf
    for i in $(seq 60); do
        curl -sf -o /dev/null "${SCHOOL_SITE}SilverlightApplicationSchool-Web-DomainServiceSchool.svc/GetDepartments" && return
        sleep 1
    done
    echo "the site did not answer; see /tmp/school-fastcgi.log" >&2
    return 1
}

stop() {
    [ -f /tmp/school-nginx.pid ] && nginx -p "$WEB/" -c nginx.conf -s stop 2>/dev/null || true
    [ -f /tmp/school-fastcgi.pid ] && kill -- -"$(cat /tmp/school-fastcgi.pid)" 2>/dev/null || true
    rm -f /tmp/school-fastcgi.pid
}

case "$1" in
    db) db ;;
    site) db; dotnet build School.slnx; site ;;
    stop) stop ;;
    client)
        cd SilverlightApplicationSchool/bin/Debug/net48
        mono Silverlight.exe "SilverlightApplicationSchool.App, SilverlightApplicationSchool" "${2:-$SCHOOL_SITE}" "${3:-5}"
        ;;
    test)
        dotnet build School.slnx
        db
        trap stop EXIT
        site
        dotnet test School.slnx --no-build -m:1
        ;;
    *) echo "usage: $0 test|db|site|stop|client [SITE-ADDRESS] [SECONDS]"; exit 2 ;;
esac
