#!/bin/sh
# Starts the trusted-device agent from its build output with a test certificate: the agent loads only plug-ins
# signed by a certificate whose SHA-1 hash AgentConfig.xml lists (HashAndTrustedCert), so this signs the plug-ins
# of its wildcards, the program, the user process program (it holds the agent's user-process host) and the IPC
# library (checked against the trusted publishers), lists the certificate's hash in AgentConfig.xml and makes the
# certificate a trusted publisher of this user.
# Usage (as root; needs mono, openssl, osslsigncode):
#   run-signed.sh [output folder] [start command, default: mono Torritix.TrustedDevice.Service.exe console]
set -e
bin=$(cd "${1:-$(dirname "$0")/bin/Debug/net48}" && pwd)
[ $# -gt 0 ] && shift
[ $# -gt 0 ] || set -- mono Torritix.TrustedDevice.Service.exe console
cert=${TDS_TEST_CERT:-/tmp/tds-testcert}
mkdir -p "$cert"
[ -f "$cert/cert.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -keyout "$cert/key.pem" -out "$cert/cert.pem" \
    -days 30 -subj "/CN=Trusted Device Test" -addext extendedKeyUsage=codeSigning 2>/dev/null
for f in "$bin"/DaldeLix.Plugin.*.dll "$bin"/Torritix.TrustedDevice.Agent.Plugin.*.dll "$bin"/Torritix.TrustedDevice.Service.exe \
    "$bin"/DaldeLix.exe "$bin"/IPCLib.dll; do
    osslsigncode remove-signature -in "$f" -out "$f.unsigned" >/dev/null 2>&1 || cp "$f" "$f.unsigned"
    osslsigncode sign -certs "$cert/cert.pem" -key "$cert/key.pem" -in "$f.unsigned" -out "$f.signed" >/dev/null
    mv "$f.signed" "$f"
    rm "$f.unsigned"
done
hash=$(openssl x509 -in "$cert/cert.pem" -outform der | openssl dgst -sha1 -binary | base64)
grep -q "$hash" "$bin/AgentConfig.xml" || sed -i -e 's|<ValidCertificateHashes */>|<ValidCertificateHashes></ValidCertificateHashes>|' \
    -e "s|</ValidCertificateHashes>|<base64Binary>$hash</base64Binary></ValidCertificateHashes>|" "$bin/AgentConfig.xml"
X509=System.Security.Cryptography.X509Certificates
csharp -e "var s = new $X509.X509Store(\"TrustedPublisher\", $X509.StoreLocation.CurrentUser); s.Open($X509.OpenFlags.ReadWrite);
    s.Add(new $X509.X509Certificate2(\"$cert/cert.pem\")); s.Close();"
cd "$bin"
exec "$@"
