namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// Container for helpful values to set for x and alg in the header of  JWT Message.
    /// To be used with <see cref="IDeviceRegistration.AuthenticationSource"/> and <see cref="IDeviceRegistration.SignatureAlgorithm"/>.
    /// </summary>
    public static class JWTHeader
    {
        /// <summary>
        /// Alg Parameter for the value Sha256 Rsa PSS Signature. Will Sign/Verify JWT messages using SHA256 and RSA PSS.
        /// </summary>
        public const string AlgRsaPSS256 = "PS256";

        /// <summary>
        /// Alg Parameter for the value Sha256 Rsa PKCSV1.5 Signature. Will Sign/Verify JWT messages using SHA256 and RSA PKCS1.5.
        /// Compatible with jwt.io.
        /// </summary>
        public const string AlgRsaPKCS1256 = "RS256";

        /// <summary>
        /// Alg Parameter for the value Sha384 Rsa PSS Signature. Will Sign/Verify JWT messages using SHA384 and RSA PSS.
        /// </summary>
        public const string AlgRsaPSS384 = "PS384";

        /// <summary>
        /// x Parameter for the value Endpoint Embedded Certificates (x5c). Will Sign/Verify JWT, but will also validates the certificate against the embedded certificate entropy.
        /// </summary>
        public const string AuthEmbeddedCertificate = "x5c";

        /// <summary>
        /// x Parameter for the value Endpoint Based Registration Token Certificate Hash SHA256 (x5t#S256).
        /// No JWT Sign/Verify occurs just a direct hash comparison of the certificates.
        /// </summary>
        public const string AuthSha256CertificateHash = "x5t#S256";

        /// <summary>
        /// x Parameter for the value Endpoint Based Registration Token Certificate Hash SHA384 (x5t#S384).
        /// No JWT Sign/Verify occurs just a direct hash comparison of the certificates.
        /// </summary>
        public const string AuthSha384CertificateHash = "x5t#S384";
    }
}
