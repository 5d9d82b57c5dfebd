#!/bin/bash
# Machine set-up for the server stand-ins (stubs/Servers), run as root once by a person and by CI:
# - points the host names the app's code uses (rapid-server.example for the MUG/FPS services, submit.example for the
#   device-data submission) at this machine in /etc/hosts;
# - makes a self-signed certificate for submit.example (outside git, in $SOLDEMEX_STANDIN_DIR, default
#   /var/lib/soldemex-standin) and makes the machine trust it, Mono included (through ca-certificates-mono).
# Then a full run serves the app's addresses with (as root, for the ports):
#   dotnet Servers.dll --http 80 --https 444 --cert /var/lib/soldemex-standin/submit.example.crt \
#                      --key /var/lib/soldemex-standin/submit.example.key
set -euo pipefail

DIR="${SOLDEMEX_STANDIN_DIR:-/var/lib/soldemex-standin}"
CRT="$DIR/submit.example.crt"
KEY="$DIR/submit.example.key"

missing=""
for p in openssl ca-certificates ca-certificates-mono; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update
    apt-get install -y $missing
fi

names=""
for h in rapid-server.example submit.example; do
    grep -qE "^[[:space:]]*127\.0\.0\.1[[:space:]]([^#]*[[:space:]])?$h([[:space:]]|$)" /etc/hosts || names="$names $h"
done
if [ -n "$names" ]; then
    echo "127.0.0.1$names" >> /etc/hosts
fi

mkdir -p "$DIR"
if [ ! -s "$CRT" ] || [ ! -s "$KEY" ]; then
    # The key stays readable by root only: the certificate is trusted by the whole machine.
    (umask 077 && openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$KEY" -out "$CRT" \
        -subj "/CN=submit.example" -addext "subjectAltName=DNS:submit.example" \
        -addext "basicConstraints=critical,CA:TRUE,pathlen:0")
    chmod 644 "$CRT"
fi

if ! cmp -s "$CRT" /usr/local/share/ca-certificates/soldemex-submit.example.crt; then
    cp "$CRT" /usr/local/share/ca-certificates/soldemex-submit.example.crt
    update-ca-certificates
fi

echo "stand-in certificate: $CRT (key: $KEY)"
