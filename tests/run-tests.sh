#!/usr/bin/env bash
# Builds the program and the stand-ins, starts the stand-ins, runs all tests, stops the stand-ins.
# Run it under a display, e.g.:  MONO_IOMAP=all xvfb-run -a tests/run-tests.sh
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export SQLSTANDIN_PORT=${SQLSTANDIN_PORT:-14333}
out=$(mktemp -d)
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT

start() { # name, args...
    local name=$1; shift
    dotnet build -v q -o "$out/$name" "stubs/$name" >/dev/null || { echo "build of $name failed"; exit 1; }
    dotnet "$out/$name/$name.dll" "$@" > "$out/$name.log" 2>&1 &
    pids+=($!)
    for _ in $(seq 1 100); do grep -q ready "$out/$name.log" && return; sleep 0.1; done
    echo "$name did not start"; cat "$out/$name.log"; exit 1
}

start ProductServiceStandIn 14380
start SqlServerStandIn "$SQLSTANDIN_PORT" sa Stand-in-1 SampleDb stubs/SqlServerStandIn/sample.sql

# The tests start from the default settings, not from those a window saved in an earlier run.
rm -rf "$HOME/.local/share/Mono development team/AspxFormsGen5.Tests_"*
dotnet test tests/AspxFormsGen5.Tests
