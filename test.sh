#!/usr/bin/env bash
# Installs what is missing, builds every part and runs every test; exits with the test run's code.
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete ca-certificates-mono >/dev/null || exit 1
fi
dotnet build PasswordExposureTest.slnx || exit 1
dotnet test PasswordExposureTest.slnx --no-build
