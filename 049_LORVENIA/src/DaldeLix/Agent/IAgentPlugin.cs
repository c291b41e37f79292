using DaldeLix.Common;

namespace DaldeLix.Agent
{
    /// <summary>
    /// Plugin class that Agent can include into its list for monitoring and retrieving info about.
    /// </summary>
    public interface IAgentPlugin : IFrameworkPlugin
    {
        /// <summary>
        /// Retrieves plugin information
        /// </summary>
        AgentPluginInfo GetAgentPluginInfo();

        /// <summary>
        /// Called by the Agent to give plugins a chance to start doing things after agent is started
        /// </summary>
        void OnStartPlugin();

        /// <summary>
        /// Called when the agent is stopping.  Plugins can perform any cleanup here that they wish
        /// </summary>
        void OnStopPlugin();
    }
}
