#!/usr/bin/env bash
# Installs what is missing, builds every part, starts the stub server and runs every test, then stops it; exits with the test run's code.
set -u
cd "$(dirname "$0")"
bash install.sh || exit 1
dotnet build PasswordExposureTest.slnx || exit 1
bash stubs/start-server.sh || { bash stubs/stop-server.sh; exit 1; }
trap 'bash stubs/stop-server.sh' EXIT
dotnet test PasswordExposureTest.slnx --no-build
