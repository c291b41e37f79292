/*
 * JSON shape of the Intel ME validation result read by CommonIPCMethods. Each class is excluded
 * from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Torritix.TrustedDevice.LocalConsole.Common.Utility
{
    [ExcludeFromCodeCoverage]
    public class MEValidationSignature
    {
        public string alg { get; set; }
        public string padding { get; set; }
        public string value { get; set; }
        public string x509 { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class MEValidationResponse
    {
        /// <summary>
        /// Kept as the received string. Nothing here decodes it, and its signature sits beside it.
        /// </summary>
        public string Base64EncodedPayloadJsonBytes { get; set; }
        public MEValidationSignature Signature { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class IntelMEV
    {
        public int VerificationResultCode { get; set; }
        public string VerificationResult { get; set; }
        /// <summary>
        /// Json.NET parses this from the status JSON's date text.
        /// </summary>
        public DateTime CollectionTimeUTC { get; set; }
        public MEValidationResponse ServerResponseData { get; set; }
    }
}
