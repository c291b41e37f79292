/*
 * Contract the agent uses to start, stop and describe a plugin; BaseAgentPlugin implements it.
 */
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;

namespace DaldeLix.Interfaces
{
    public interface IAgentPlugin : IFrameworkPlugin
    {
        AgentPluginInfo GetAgentPluginInfo();

        void OnStartPlugin();

        void OnStopPlugin();
    }
}
