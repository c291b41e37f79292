using DaldeLix.Common.PluginConditions;

namespace Torritix.UnifiedAgent.RemotePlugin.Common.PluginConditions;

/// <summary>
/// The remote plug-in cannot be reached (its agent stopped or the connection to it broke); work
/// running on it is cancelled.
/// </summary>
[Serializable]
public class PluginUnavailableCondition : PluginCondition
{
    public PluginUnavailableCondition() : base("The remote plug-in is unavailable")
    {
    }
}
