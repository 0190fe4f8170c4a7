#!/usr/bin/env bash
# Stops the stub server that stubs/start-server.sh started.
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/server.pid" ] && kill "$(cat "$here/server.pid")" 2>/dev/null
rm -f "$here/server.pid"
