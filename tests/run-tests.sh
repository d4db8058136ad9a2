#!/usr/bin/env bash
# Builds the program and runs all tests. Run it under a display, e.g.:
#   MONO_IOMAP=all xvfb-run -a tests/run-tests.sh
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet test tests/AspxFormsGen5.Tests
