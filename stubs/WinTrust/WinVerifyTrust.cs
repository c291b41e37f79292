// Stand-in for wintrust.dll's WinVerifyTrust on Linux: under Mono, Mono.Security's Authenticode reader recomputes
// the file's Authenticode digest and checks it and the signer's signature against the embedded PKCS#7
// signature. On .NET the same check is done here: the PKCS#7 signature from the PE security directory is read
// with SignedCms, the signer's signature verified and the digest it signs compared with the file's.
using System;
using System.Reflection;
#if NET
using System.Formats.Asn1;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
#endif

namespace WinTrust
{
    public static class WinVerifyTrust
    {
#if NET
        /// <summary>
        /// The certificate of the file's Authenticode signer when the signature verifies and the file is unchanged
        /// since it was signed, else null. Whether the signer is trusted is the caller's decision.
        /// </summary>
        public static X509Certificate2 GetSignerCertificate(string fileName)
        {
            var file = File.ReadAllBytes(fileName);
            var pe = BitConverter.ToInt32(file, 0x3C);
            if (BitConverter.ToUInt32(file, pe) != 0x4550)
            {
                return null;
            }

            // Optional header after the 4-byte signature and the 20-byte file header; the security directory is the
            // fifth data directory, after 96 (PE32) or 112 (PE32+) bytes.
            var optionalHeader = pe + 24;
            var checksum = optionalHeader + 64;
            var securityEntry = optionalHeader + (BitConverter.ToUInt16(file, optionalHeader) == 0x20B ? 112 : 96) + 4 * 8;
            var table = BitConverter.ToInt32(file, securityEntry);
            var tableSize = BitConverter.ToInt32(file, securityEntry + 4);
            // WIN_CERTIFICATE: length, revision, type 2 (PKCS#7 SignedData), the signature
            if (table <= securityEntry || tableSize < 8 || table + tableSize > file.Length || BitConverter.ToUInt16(file, table + 6) != 2)
            {
                return null;
            }

            var cms = new SignedCms();
            cms.Decode(file.AsSpan(table + 8, BitConverter.ToInt32(file, table) - 8));
            cms.CheckSignature(true);

            // The signed content, SpcIndirectDataContent: SEQUENCE { data, DigestInfo { algorithm, digest } }
            var content = new AsnReader(cms.ContentInfo.Content, AsnEncodingRules.BER).ReadSequence();
            content.ReadEncodedValue();
            var digestInfo = content.ReadSequence();
            var algorithm = HashAlgorithmName.FromOid(digestInfo.ReadSequence().ReadObjectIdentifier());
            var signedDigest = digestInfo.ReadOctetString();

            // The Authenticode digest covers the file except the checksum, the security directory entry and the
            // certificate table.
            using (var hash = IncrementalHash.CreateHash(algorithm))
            {
                hash.AppendData(file, 0, checksum);
                hash.AppendData(file, checksum + 4, securityEntry - checksum - 4);
                hash.AppendData(file, securityEntry + 8, table - securityEntry - 8);
                hash.AppendData(file, table + tableSize, file.Length - table - tableSize);
                return CryptographicOperations.FixedTimeEquals(hash.GetHashAndReset(), signedDigest) ? cms.SignerInfos[0].Certificate : null;
            }
        }
#else
        private const string DeformatterType = "Mono.Security.Authenticode.AuthenticodeDeformatter, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";

        // AuthenticodeDeformatter.Reason: 1 = not signed, 2 = the file does not match its digest,
        // 3 = the signature does not verify. Higher values concern the trust of the signer's chain, which the
        // caller decides on its own (by certificate hash).
        private const int NotSigned = 1;
        private const int DigestMismatch = 2;
        private const int BadSignature = 3;

        /// <summary>
        /// True when the file carries an Authenticode signature and is unchanged since it was signed.
        /// </summary>
        public static bool IsFileIntact(string fileName)
        {
            var type = Type.GetType(DeformatterType, false);
            if (type == null)
            {
                return false;
            }

            try
            {
                var deformatter = Activator.CreateInstance(type, fileName);
                var reason = (int)type.GetProperty("Reason").GetValue(deformatter);
                var signer = type.GetProperty("SigningCertificate").GetValue(deformatter);
                return signer != null && reason != NotSigned && reason != DigestMismatch && reason != BadSignature;
            }
            catch (TargetInvocationException)
            {
                return false;
            }
        }
#endif
    }
}
