#!/usr/bin/env bash
# Starts and stops the printer-controller stand-ins for a run (each is a Python 3 standard-library
# server under stubs/):
#   gw_printer          GW printer REST API, https://127.0.0.1 (port 443), and its SNMP agent on
#                       udp/161; also 127.0.0.2, 127.0.0.3 and 127.0.0.4, each a printer of its own
#                       (127.0.0.2 reports the TaurusC2 model, 127.0.0.4 the AndromedaP1 model)
#   kurofune_controller Kurofune JMF controller on 127.0.0.1:8010 (http and https) and, when free, :80
#   fiery_controller    Fiery REST API v4, https://127.0.0.1:8443/live/api/v4/
#
#   bash stubs/standins.sh start|stop|status
#
# start makes a self-signed certificate per loopback address, CN = the address (keys and certificates
# live in the run folder only, never in the repo; they are remade when close to expiry), and trusts
# them for Mono with `cert-sync --user`, because Mono's HttpClient (GW, Fiery) checks the chain and the
# host name (it matches the CN, not an IP subjectAltName); HttpWebRequest paths (Kurofune) go through
# the app's accept-any ServerCertificateValidationCallback instead. It then starts the servers in the
# background and waits until each port answers. Pids, logs and the files the stand-ins received
# (print data, PDFs) go to $STANDINS_DIR (default /tmp/mmt-standins). Model names and other device
# facts can be changed through the environment variables that each stand-in's header lists.
set -uo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
run="${STANDINS_DIR:-/tmp/mmt-standins}"
gw_addresses="${GW_ADDRESSES:-127.0.0.1,127.0.0.2,127.0.0.3,127.0.0.4}"
kurofune_ports="${KUROFUNE_PORTS:-8010,80}"
fiery_port="${FIERY_PORT:-8443}"
names="gw_printer kurofune_controller fiery_controller"

alive() { [ -f "$run/$1.pid" ] && kill -0 "$(cat "$run/$1.pid")" 2>/dev/null; }

tcp_open() { (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null; }

snmp_answers() {   # one SNMP v2c GetNext for sysDescr on $1:161
    python3 - "$1" <<'PY'
import socket, sys
s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM); s.settimeout(1)
s.sendto(bytes.fromhex('302602010104067075626c6963a119020101020100020100300e300c06082b060102010101000500'), (sys.argv[1], 161))
try:
    sys.exit(0 if s.recv(2048)[0] == 0x30 else 1)
except OSError:
    sys.exit(1)
PY
}

make_cert() {   # one self-signed certificate per address (Mono matches the CN, not an IP SAN)
    # The OU differs per generation: Mono's store files certificates by subject and would keep an
    # older one of the same subject.
    local a stamp; stamp="$(date +%s)"
    mkdir -p "$run/certs"
    for a in ${gw_addresses//,/ } 127.0.0.1; do
        if [ -f "$run/certs/$a.pem" ] && openssl x509 -checkend 3600 -noout -in "$run/certs/$a.pem" >/dev/null 2>&1; then
            continue
        fi
        openssl req -x509 -newkey rsa:2048 -nodes -keyout "$run/certs/$a.key" -out "$run/certs/$a.pem" -days 2 \
            -subj "/CN=$a/OU=mmt-standin-$stamp" -addext "subjectAltName=IP:$a" >/dev/null 2>&1 || { echo "openssl failed for $a"; return 1; }
    done
    # Synced at every start: cert-sync makes the user store hold exactly the list it is given (so
    # all go in one bundle, and a cert-sync run by anyone else may have dropped them).
    cat "$run"/certs/*.pem > "$run/certs/bundle.crt"
    if command -v cert-sync >/dev/null 2>&1; then
        cert-sync --user "$run/certs/bundle.crt" >"$run/cert-sync.log" 2>&1 || echo "warning: cert-sync failed (see $run/cert-sync.log)"
    else
        echo "warning: cert-sync not found (install mono-complete); Mono's HttpClient will refuse the certificates"
    fi
}

launch() {   # name, args...
    local name="$1"; shift
    setsid python3 -u "$here/$name/$name.py" "$@" >"$run/$name.log" 2>&1 < /dev/null &
    echo $! > "$run/$name.pid"
}

ready() {   # name: it is running, has logged its bound sockets, and every port it serves answers
    local a log="$run/$1.log"
    alive "$1" || return 1
    case "$1" in
        gw_printer) for a in ${gw_addresses//,/ }; do
                grep -q "^gw printer $a:" "$log" && tcp_open "$a" 443 && snmp_answers "$a" || return 1; done ;;
        kurofune_controller) grep -q "^kurofune controller" "$log" && tcp_open 127.0.0.1 "${kurofune_ports%%,*}" ;;
        fiery_controller) grep -q "^fiery controller" "$log" && tcp_open 127.0.0.1 "$fiery_port" ;;
    esac
}

stop() {
    local name pid i
    for name in $names; do
        [ -f "$run/$name.pid" ] || continue
        pid="$(cat "$run/$name.pid")"
        if kill -0 "$pid" 2>/dev/null; then
            kill "$pid" 2>/dev/null
            for i in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
            kill -0 "$pid" 2>/dev/null && kill -9 "$pid" 2>/dev/null
            echo "stopped $name ($pid)"
        fi
        rm -f "$run/$name.pid"
    done
}

start() {
    mkdir -p "$run/files"
    stop >/dev/null
    rm -f "$run"/files/*
    make_cert || return 1
    export STANDIN_DUMP_DIR="$run/files"
    launch gw_printer --addresses "$gw_addresses" --cert-dir "$run/certs"
    launch kurofune_controller --ports "$kurofune_ports" --cert "$run/certs/127.0.0.1.pem" --key "$run/certs/127.0.0.1.key"
    launch fiery_controller --port "$fiery_port" --cert "$run/certs/127.0.0.1.pem" --key "$run/certs/127.0.0.1.key"
    local name i ok=0
    for name in $names; do
        for i in $(seq 1 100); do
            ready "$name" && break
            alive "$name" || break
            sleep 0.1
        done
        if ready "$name"; then
            echo "started $name ($(cat "$run/$name.pid")), log $run/$name.log"
        else
            echo "FAILED to start $name; log $run/$name.log:"; tail -n 20 "$run/$name.log"; ok=1
        fi
    done
    [ $ok -eq 0 ] || { stop; return 1; }
    echo "GW printers: https://{$gw_addresses} + snmp udp/161; Kurofune: 127.0.0.1:{$kurofune_ports}; Fiery: 127.0.0.1:$fiery_port"
}

status() {
    local name rc=0
    for name in $names; do
        if ready "$name"; then echo "$name: running ($(cat "$run/$name.pid"))"
        else echo "$name: not running"; rc=1; fi
    done
    return $rc
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    status) status ;;
    *) echo "usage: $0 start|stop|status"; exit 2 ;;
esac
