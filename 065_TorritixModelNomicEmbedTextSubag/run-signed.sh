#!/bin/sh
# Starts a model sub-agent (065 or 072) from its build output with a test certificate: the agent loads only
# plug-ins signed by a certificate it trusts (a configured hash, or a certificate of a TrustedPublisher store or of
# "Torritix Trust"), so this signs the plug-ins of its wildcards, makes the certificate a trusted publisher of this
# user (.NET's CurrentUser\TrustedPublisher store) and, for 065, writes the Nomic model files into models/
# (stubs/NomicModels).
# Usage (as root; needs openssl, osslsigncode):
#   run-signed.sh [output folder, default: 065's] [start command, default: dotnet <the folder's sub-agent>.dll]
set -e
src=$(cd "$(dirname "$0")/.." && pwd)
bin=$(cd "${1:-$src/065_TorritixModelNomicEmbedTextSubag/bin/Debug/net10.0}" && pwd)
[ $# -gt 0 ] && shift
[ $# -gt 0 ] || set -- dotnet "$(cd "$bin" && ls Torritix.Model.*.Subagent.dll)"
cert=${MODEL_TEST_CERT:-/tmp/model-testcert}
mkdir -p "$cert"
[ -f "$cert/cert.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -keyout "$cert/key.pem" -out "$cert/cert.pem" \
    -days 30 -subj "/CN=Model Sub-agent Test" -addext extendedKeyUsage=codeSigning 2>/dev/null
for f in "$bin"/DaldeLix.Plugin.*.dll "$bin"/Torritix.UnifiedAgent.*.dll "$bin"/Torritix.ModelManagement.Framework.*.dll \
    "$bin"/Torritix.Model.*.dll; do
    # the native OpenVINO stand-in under its .dll name is no PE file: it stays unsigned and is refused
    [ -f "$f" ] && [ "$(head -c 2 "$f")" = MZ ] || continue
    osslsigncode remove-signature -in "$f" -out "$f.unsigned" >/dev/null 2>&1 || cp "$f" "$f.unsigned"
    osslsigncode sign -certs "$cert/cert.pem" -key "$cert/key.pem" -in "$f.unsigned" -out "$f.signed" >/dev/null
    mv "$f.signed" "$f"
    rm "$f.unsigned"
done
cat > "$cert/trust.fsx" <<EOF
open System.Security.Cryptography.X509Certificates
let store = new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser)
store.Open(OpenFlags.ReadWrite)
store.Add(X509CertificateLoader.LoadCertificateFromFile("$cert/cert.pem"))
store.Close()
EOF
dotnet fsi "$cert/trust.fsx"
[ ! -f "$bin/Torritix.Model.NomicEmbedText.dll" ] || dotnet run --project "$src/stubs/NomicModels" -- "$bin/models"
cd "$bin"
exec "$@"
