namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// Default servers that support the endpoint and device registration for Torritix devices.
    /// </summary>
    public static class DefaultServers
    {
        /// <summary>
        /// Preprod server.
        /// </summary>
        public const string McsgPreProd = "https://registration-preprod.example";

        /// <summary>
        /// Production server.
        /// </summary>
        public const string McsgProduction = "https://registration.example";

        /// <summary>
        /// CCS Dev server.
        /// </summary>
        public const string CcsDev = "https://registration-dev.example";

        /// <summary>
        /// CCS QA server.
        /// </summary>
        public const string CcsQa = "https://registration-qa.example";
    }
}
