#!/usr/bin/env bash
# Starts the stub server (stubs/Server, a stand-in for the outside servers) on https://localhost:443 in the
# background and writes its PID to stubs/server.pid. Makes a self-signed certificate for localhost with
# openssl when there is none, and trusts it when it is not the one trusted already (update-ca-certificates;
# ca-certificates-mono hands it to Mono).
# Each certificate gets a subject of its own, since Mono finds a trusted certificate by its subject.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
certs=$here/Server/certs
if [ ! -f "$certs/localhost.crt" ]; then
  mkdir -p "$certs"
  openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj "/O=Stub server $(date +%s%N)/CN=localhost" -addext subjectAltName=DNS:localhost \
    -keyout "$certs/localhost.key" -out "$certs/localhost.crt" 2>/dev/null
fi
trusted=/usr/local/share/ca-certificates/password-exposure-test-stub.crt
if ! cmp -s "$certs/localhost.crt" "$trusted"; then
  cp "$certs/localhost.crt" "$trusted"
  update-ca-certificates >/dev/null 2>&1
fi
dotnet build "$here/Server" -nologo -v q >/dev/null
Kestrel__Certificates__Default__Path=$certs/localhost.crt Kestrel__Certificates__Default__KeyPath=$certs/localhost.key \
  nohup dotnet "$here/Server/bin/Debug/net10.0/StubServer.dll" --urls https://localhost:443 --Data "$here/breaches.json" \
  >"$here/server.log" 2>&1 &
echo $! >"$here/server.pid"
for _ in $(seq 60); do
  curl -s -o /dev/null -X POST https://localhost/pet/login && exit 0
  sleep 1
done
echo "the stub server did not answer; see $here/server.log" >&2
exit 1
