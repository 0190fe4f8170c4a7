#!/usr/bin/env bash
# Installs what is missing, builds every part, starts the stub server and runs every test, then stops it; exits with the test run's code.
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete ca-certificates-mono >/dev/null || exit 1
fi
dotnet build PasswordExposureTest.slnx || exit 1
bash stubs/start-server.sh || { bash stubs/stop-server.sh; exit 1; }
trap 'bash stubs/stop-server.sh' EXIT
dotnet test PasswordExposureTest.slnx --no-build
