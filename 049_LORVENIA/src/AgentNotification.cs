/// <summary>
/// Declared in the global namespace, outside DaldeLix.Agent.
/// </summary>
public enum AgentNotification
{
    PluginsLoaded = 0,
    StartedPlugins = 1,
    StoppingPlugins = 2,
    AgentStarted = 3,
    PluginReceivingNotificationRegistrationComplete = 4,
};
