#!/usr/bin/env bash
# Runs a command with webstub.py, the stand-in for Amazon's Product Advertising service and
# BoardGameGeek's XML API used when running and testing MediaDB, as its web proxy, and with
# stubs/xdg-open, the stand-in browser, first on PATH.
# Usage: bash stubs/with-stubs.sh CMD ARGS...   (CMD's exit code is passed through)
# Env: MEDIADB_STUB_PORT first port to try (default 8642; the next free one up to +20 is taken
# and exported), MEDIADB_STUB_LOG server log file (default /dev/null).
set -u
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
cert=$here/.cert/cert.pem key=$here/.cert/key.pem
[ $# -gt 0 ] || { echo "usage: $0 CMD ARGS..." >&2; exit 2; }
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if [ ! -s "$cert" ] || [ ! -s "$key" ]; then
  # A unique O= gives each checkout's certificate its own subject: Mono's store names files by
  # subject hash, and cert-sync drops a new certificate whose file name an old one had.
  mkdir -p "$here/.cert"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/O=MediaDB test $(date +%s%N)/CN=www.boardgamegeek.com" \
    -addext subjectAltName=DNS:www.boardgamegeek.com,DNS:boardgamegeek.com \
    -keyout "$key" -out "$cert" >/dev/null 2>&1 || { echo "with-stubs: openssl failed" >&2; exit 1; }
fi
# Mono trusts only certificates in its own store (certmgr alone does not reach the one https uses).
# cert-sync makes the user store equal to the list given, so the list keeps what https trusts now.
store=${XDG_CONFIG_HOME:-$HOME/.config}/.mono
cat "$cert" "$store"/new-certs/Trust/* >"$here/.cert/trust.pem" 2>/dev/null
cert-sync --user "$here/.cert/trust.pem" >/dev/null 2>&1 || echo "with-stubs: warning: cert-sync failed, https may be refused" >&2

port=${MEDIADB_STUB_PORT:-8642}
for _ in $(seq 20); do answers "$port" || break; port=$((port + 1)); done
python3 "$here/webstub.py" --port "$port" --cert "$cert" --key "$key" >>"${MEDIADB_STUB_LOG:-/dev/null}" 2>&1 &
pid=$!
trap 'kill "$pid" 2>/dev/null; wait "$pid" 2>/dev/null' EXIT
trap 'exit 130' INT
trap 'exit 143' TERM
for _ in $(seq 100); do
  kill -0 "$pid" 2>/dev/null || { echo "with-stubs: server did not start on port $port" >&2; exit 1; }
  answers "$port" && break
  sleep 0.1
done
answers "$port" || { echo "with-stubs: server not answering on port $port" >&2; exit 1; }

export MEDIADB_STUB_PORT=$port http_proxy=http://127.0.0.1:$port
export HTTP_PROXY=$http_proxy https_proxy=$http_proxy HTTPS_PROXY=$http_proxy
export no_proxy=localhost,127.0.0.1 NO_PROXY=localhost,127.0.0.1
export PATH=$here:$PATH
"$@"
