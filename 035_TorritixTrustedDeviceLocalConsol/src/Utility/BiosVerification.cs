/*
 * JSON shape of the BIOS verification result that CommonIPCMethods deserializes from the agent's
 * last status. The result carries a return code and capture details, and nests the server's reply
 * as a payload of endpoint ids, times and nonce alongside its signature.
 */
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.LocalConsole.Common.Utility
{
    public class EndpointId
    {
        public string idType { get; set; }
        public string value { get; set; }
    }

    public class Payload
    {
        public List<EndpointId> endpointIds { get; set; }
        public string biosVerification { get; set; }
        public string timeStamp { get; set; }
        public string clientTimeStamp { get; set; }
        public string nonce { get; set; }
    }

    public class Signature
    {
        public string value { get; set; }
        public string alg { get; set; }
        /// <summary>
        /// Certificates are kept as a list of strings, and nothing here parses them.
        /// </summary>
        public List<string> x509 { get; set; }
    }

    public class ServerResponseData
    {
        public Payload payload { get; set; }
        public Signature signature { get; set; }
    }

    public class BiosVerification
    {
        public int ReturnCode { get; set; }
        public string ReturnCodeName { get; set; }
        public ServerResponseData ServerResponseData { get; set; }
        public long BiosStartAddress { get; set; }
        /// <summary>
        /// Typed object, so Json.NET accepts any JSON value here, including null, without
        /// conversion.
        /// </summary>
        public object CapturedImageFilePath { get; set; }
        public bool CapturedImageIsNew { get; set; }
        public object CapturedImageSha256Hash { get; set; }
        public string ApiUrl { get; set; }
        public string BiosVersion { get; set; }
        public string ImageId { get; set; }
        public string CorrelationId { get; set; }
    }
}
