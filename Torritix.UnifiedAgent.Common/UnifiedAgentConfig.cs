using System;
using System.Collections.Generic;
using DaldeLix.Common;

namespace Torritix.UnifiedAgent.Common
{
    /// <summary>
    /// Configuration of a unified agent (a sub-agent that hosts model plug-ins): an AgentConfig that also names
    /// the plug-ins whose interfaces the agent publishes to other agents.
    /// </summary>
    public class UnifiedAgentConfig : AgentConfig
    {
        public UnifiedAgentConfig(Guid agentUniqueGuid, Guid userProcessMutexGuid)
            : base(agentUniqueGuid, userProcessMutexGuid)
        {
            PluginsToPublish = new List<Guid>();
        }

        /// <summary>
        /// Ids of the plug-ins other agents may exchange messages with; empty means any.
        /// </summary>
        public List<Guid> PluginsToPublish { get; set; }
    }
}
