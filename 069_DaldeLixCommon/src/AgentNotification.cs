/*
 * Names the agent and plugin lifecycle points that can be signalled.
 */
namespace DaldeLix.Common
{
    public enum  AgentNotification
    {
        PluginsLoaded, 
        StartedPlugins,
        StoppingPlugins,
        AgentStarted,
        AgentStopped,
    }
}
