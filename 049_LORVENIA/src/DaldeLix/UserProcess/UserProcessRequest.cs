namespace DaldeLix.UserProcess
{
    /// <summary>
    /// Request type
    /// </summary>
    public enum UserProcessRequest
    {
        Ping = 0,
        RunApp = 1,
        /// <summary>
        /// Explicit values; the agent and the user process must agree on them.
        /// </summary>
        PluginSyncMsg = 2,
        PluginAsyncMsg = 3
    }
}
