#!/usr/bin/env bash
# Stops the servers that start.sh started.
cd "$(dirname "$0")/.run" || exit 0
[ -f nginx.pid ] && nginx -c "$PWD/nginx.conf" -s stop
[ -f fastcgi.pid ] && kill "$(cat fastcgi.pid)" && rm fastcgi.pid
true
