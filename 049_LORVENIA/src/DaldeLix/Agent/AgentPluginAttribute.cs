using System;
using DaldeLix.Common;

namespace DaldeLix.Agent
{
    /// <summary>
    /// AgentPlugin Attribute.  This must be applied to Plugins that implement IAgentPlugin
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AgentPluginAttribute : PluginInfo
    {
        /// <summary>
        /// When True, causes the plugin to be constructed but not started until later.
        /// </summary>
        public bool ManualStart { get; set; }
    }
}
