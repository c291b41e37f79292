namespace Torritix.TrustedDevice.Agent.Plugin.MEServer.Constants
{
    /// <summary>
    /// API path format strings.
    /// </summary>
    public static class ApiPathFormatStrings
    {
        /// <summary>
        /// The reuqest Cryptographic And Firmware Info path.
        /// </summary>
        public const string RequestCryptoAndFirmwareInfo = "mefwsvc/api/v2/servicetag/{0}/biosimage/{1}/biosversion/{2}/regions";

        /// <summary>
        /// The request validation path.
        /// </summary>
        public const string RequestValidation = "mefwsvc/api/v3/servicetag/{0}/biosimage/{1}/biosversion/{2}/validate";
    }
}
