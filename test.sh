#!/usr/bin/env bash
# Builds every part, starts the site (start.sh) and runs the tests, the pages' ones against the site,
# then the tests of the client script with Node.js.
set -e
cd "$(dirname "$0")"
export IB_PORT=${IB_PORT:-8080}
export IB_URL=http://127.0.0.1:$IB_PORT/
bash start.sh
trap 'bash stop.sh' EXIT
dotnet test IB.slnx --no-build
node --test tests/IB.js.test.js
