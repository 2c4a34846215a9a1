#!/bin/bash
# Stand-in for oval.mitre.org, oval.cisecurity.org and www.google.com: points those names at this
# machine in /etc/hosts, makes a throwaway CA and a certificate for them that Mono trusts, serves
# the OVAL definition files of DATA_DIR (server.py) on ports 80 and 443, runs COMMAND, and stops
# the server when COMMAND ends. Needs root, openssl and Mono's cert-sync.
# Usage: stubs/oval-sites/serve.sh DATA_DIR COMMAND [ARGS...]
set -e
here=$(cd "$(dirname "$0")" && pwd)
data=$(cd "$1" && pwd)
shift
names="oval.mitre.org oval.cisecurity.org www.google.com"
work=$(mktemp -d)

openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=OVAL sites stand-in CA $$" \
    -keyout "$work/ca.key" -out "$work/ca.crt" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -subj "/CN=oval.mitre.org" -keyout "$work/site.key" -out "$work/site.csr" 2>/dev/null
printf 'subjectAltName=DNS:%s,DNS:%s,DNS:%s\n' $names > "$work/ext"
openssl x509 -req -in "$work/site.csr" -CA "$work/ca.crt" -CAkey "$work/ca.key" -CAcreateserial -days 2 \
    -extfile "$work/ext" -out "$work/site.crt" 2>/dev/null
trusted() { ls -d "$HOME"/.config/.mono/{certs,new-certs}/Trust/* 2>/dev/null || true; }
before=$(trusted)
cert-sync --quiet --user "$work/ca.crt"
untrust() { rm -f $(trusted | grep -vxF "$before"); }

unhost() { grep -v ' # oval-sites stand-in$' /etc/hosts > "$work/hosts" || true; cat "$work/hosts" > /etc/hosts; }
unhost
[ -z "$(tail -c1 /etc/hosts)" ] || echo >> /etc/hosts
echo "127.0.0.1 $names # oval-sites stand-in" >> /etc/hosts
python3 "$here/server.py" "$data" "$work/site.crt" "$work/site.key" 2>/dev/null &
server=$!
trap 'kill $server 2>/dev/null; unhost; untrust; rm -rf "$work"' EXIT
for port in 80 443; do
    until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do
        kill -0 $server || exit 1
        sleep 0.2
    done
done

"$@" <&0 &
child=$!
trap 'kill $child 2>/dev/null' TERM INT
set +e
wait $child
