#!/bin/bash
# Builds src and serves it: fastcgi-mono-server4 on 127.0.0.1:9000, nginx in front on http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
dotnet build src
trap 'kill $(jobs -p) 2>/dev/null' EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf &
wait
