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
        PluginAsyncMsg = 3,

        // The names the user process and its host use for the same requests: nop and run, synchronous (queued
        // and run one at a time) and asynchronous plug-in messages, whose completions go back to the agent.
        nop = Ping,
        run = RunApp,
        sync = PluginSyncMsg,
        async = PluginAsyncMsg,
        ShowDialog = PluginSyncMsg,
        StopPlugin = PluginAsyncMsg
    }
}
