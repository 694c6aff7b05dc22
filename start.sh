#!/usr/bin/env bash
# Starts the site: builds it, starts the SQL Server stand-in (stubs/) with schema.sql, fastcgi-mono-server4 on the site
# and nginx in front of it, and prints the address. PORT (8080), SITE (src) and RUN (run: database, logs) may be set.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080} SITE=${SITE:-$PWD/src} RUN=${RUN:-$PWD/run}
DBPORT=$(grep -o '127.0.0.1,[0-9]*' src/Web.config | cut -d, -f2)
dotnet build -v q -nologo EvriVik.csproj > /dev/null
dotnet build -v q -nologo stubs > /dev/null
mkdir -p "$RUN"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
dotnet stubs/bin/SqlServerStub.dll "$DBPORT" "$RUN/evrivik.sqlite" schema.sql > "$RUN/stub.log" 2>&1 &
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
sed -e "s#@PORT@#$PORT#; s#@FASTCGI@#$((PORT + 1))#; s#@SITE@#$SITE#; s#@RUN@#$RUN#" nginx.conf > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" &
echo "http://127.0.0.1:$PORT/"
wait
