using System;

namespace DaldeLix.Interfaces
{
    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order. Inserting or reordering members changes
    /// the number of every member after that point.
    /// </summary>
    public enum UserProcessRequest
    {
        Ping,
        /// <summary>
        /// This command is deprecated. The preferred way to send custom parameters to an agent plugin and receive a result back is to use plugin messages.
        /// </summary>
        [Obsolete("This enum value should NOT be used when making a request to User Process. If this enum is used, it will translate to a method call that has security concerns.")]
        RunApp,
        PluginSyncMsg,
        PluginAsyncMsg
    }
}
