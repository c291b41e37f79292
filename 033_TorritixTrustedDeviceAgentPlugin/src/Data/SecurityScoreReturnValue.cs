namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    ///     Defines all possible return values of the RetrieveSecurityScoreReport API.
    /// </summary>
    public enum SecurityScoreReturnValue
    {
        /// <summary>
        /// Order gives the underlying numeric values; inserting or reordering members changes them.
        /// </summary>
        Success,
        DisabledByPolicy,
        UnknownError,
        PluginUnavailable
    }
}
