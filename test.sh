#!/usr/bin/env bash
# Builds every part and runs the tests.
set -e
cd "$(dirname "$0")"
dotnet test IB.slnx
