// Stand-in for wintrust.dll's WinVerifyTrust on Linux: under Mono, Mono.Security's Authenticode reader recomputes
// the file's Authenticode digest and checks it and the signer's signature against the embedded PKCS#7
// signature. On a runtime without it (.NET on Linux) no file is reported intact.
using System;
using System.Reflection;

namespace WinTrust
{
    public static class WinVerifyTrust
    {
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
    }
}
