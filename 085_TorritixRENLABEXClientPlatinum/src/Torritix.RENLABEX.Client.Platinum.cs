namespace Torritix.RENLABEX.Client.Platinum
{
    /// <summary>
    /// Contains information about the Platinum Client plugin.
    /// </summary>
    public struct PluginInformation
    {
        /// <summary>
        /// The plugin identification.
        /// </summary>
        /// <remarks>
        /// Platinum Client plugin identification is <c>{42634013-56b7-49ee-a4d6-15f8b83185bb}</c>.
        /// </remarks>
        /// <example><c>Id</c> = <c>{42634013-56b7-49ee-a4d6-15f8b83185bb}</c></example>
        public const string Id = "{42634013-56b7-49ee-a4d6-15f8b83185bb}";

        /// <summary>
        /// The plugin version.
        /// </summary>
        /// <remarks>
        /// Platinum Client plugin version is <c>1.0.0</c>.
        /// </remarks>
        /// <example><c>Version</c> = <c>1.0.0</c></example>
        public const string Version = "1.0.0";
    }
}
