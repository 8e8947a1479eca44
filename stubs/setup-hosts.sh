#!/usr/bin/env bash
# Sets up, on this machine, the stand-ins for the hosts MetWeather reaches beside the weather
# servers (run as root; Debian's cups and printer-driver-cups-pdf installed):
# - a printer: cupsd with a CUPS-PDF printer "PDF" as the default (Mono needs one even to preview);
# - the Run key that every Windows has, in Mono's registry files, for Options' start with Windows;
# - the update server's certificate: a self-signed one for www.updates.example, which the weather
#   stand-in serves over TLS, added to Mono's trust store.
set -eu
pgrep -x cupsd > /dev/null || { cupsd; sleep 1; }
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
lpadmin -d PDF
mkdir -p /etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run
tls=/var/lib/metweather-stand-in
if [ ! -f "$tls/updates.pfx" ]; then
  mkdir -p "$tls"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=www.updates.example \
    -addext subjectAltName=DNS:www.updates.example -keyout "$tls/updates.key" -out "$tls/updates.pem" 2> /dev/null
  openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 \
    -inkey "$tls/updates.key" -in "$tls/updates.pem" -out "$tls/updates.pfx" -passout pass:
  cert-sync "$tls/updates.pem" > /dev/null
fi
