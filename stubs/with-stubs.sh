#!/usr/bin/env bash
# Runs a command with webstub.py, the stand-in for Amazon's Product Advertising service and
# BoardGameGeek's XML API used when running and testing MediaDB, serving as its web proxy.
# Usage: bash stubs/with-stubs.sh CMD ARGS...   (exit code of CMD is passed through)
# Env: MEDIADB_STUB_PORT (default 8642), MEDIADB_STUB_LOG (server log, default /dev/null).
set -u
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
port=${MEDIADB_STUB_PORT:-8642}
cert=$here/.cert/cert.pem key=$here/.cert/key.pem
[ $# -gt 0 ] || { echo "usage: $0 CMD ARGS..." >&2; exit 2; }

if [ ! -s "$cert" ] || [ ! -s "$key" ]; then
  mkdir -p "$here/.cert"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=www.boardgamegeek.com \
    -addext subjectAltName=DNS:www.boardgamegeek.com,DNS:boardgamegeek.com \
    -keyout "$key" -out "$cert" >/dev/null 2>&1 || { echo "with-stubs: openssl failed" >&2; exit 1; }
fi
# Mono trusts only certificates in its own store; --user needs no root.
cert-sync --user "$cert" >/dev/null 2>&1 || echo "with-stubs: warning: cert-sync failed, https may be refused" >&2

python3 "$here/webstub.py" --port "$port" --cert "$cert" --key "$key" >>"${MEDIADB_STUB_LOG:-/dev/null}" 2>&1 &
pid=$!
stop() { kill "$pid" 2>/dev/null; wait "$pid" 2>/dev/null; }
trap stop EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

for _ in $(seq 100); do
  kill -0 "$pid" 2>/dev/null || { echo "with-stubs: server failed to start (port $port busy?)" >&2; exit 1; }
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.1
done
kill -0 "$pid" 2>/dev/null || { echo "with-stubs: server failed to start" >&2; exit 1; }

export http_proxy=http://127.0.0.1:$port HTTP_PROXY=http://127.0.0.1:$port https_proxy=http://127.0.0.1:$port
export HTTPS_PROXY=$https_proxy no_proxy=localhost,127.0.0.1 NO_PROXY=localhost,127.0.0.1
"$@"
