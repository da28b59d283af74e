#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080/ with fastcgi-mono-server4 behind nginx,
# in the foreground until Ctrl+C, which stops both servers.
set -e
cd "$(dirname "$0")"
which mono fastcgi-mono-server4 nginx sqlite3 curl > /dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light sqlite3 curl; }
dotnet build src/Atlantic_Project.csproj
[ -f src/App_Data/Database1.db ] || sqlite3 src/App_Data/Database1.db < src/App_Data/Database1.sql
mkdir -p .run
sed "s|@ROOT@|$PWD/src|; s|@RUN@|$PWD/.run|" nginx.conf > .run/nginx.conf
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9123 &
echo $! > .run/fastcgi.pid
trap 'kill $(cat .run/fastcgi.pid .run/nginx.pid) 2> /dev/null' EXIT
nginx -c "$PWD/.run/nginx.conf"
