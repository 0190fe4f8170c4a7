#!/usr/bin/env bash
# Builds, starts the stub server, runs the example on the samples with two domains of stubs/breaches.json, stops the server.
set -u
cd "$(dirname "$0")"
bash install.sh || exit 1
dotnet build PasswordExposureTest.slnx -v q -nologo || exit 1
bash stubs/start-server.sh || { bash stubs/stop-server.sh; exit 1; }
trap 'bash stubs/stop-server.sh' EXIT
mono example/bin/Debug/net48/PasswordExposureTest.Example.exe example/callhome.xml example/scan.json example.test sample.test
