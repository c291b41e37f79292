using DaldeLix.Agent;
using DaldeLix.Common;
using Torritix.UnifiedAgent.Common;

namespace Security.Tests.ModelManagement;

/// <summary>
/// Runs the agent core in the test process, loading the plug-ins that match the wildcards from the
/// test's output folder, as a sub-agent loads them from its own folder. The test builds are not
/// signed, so this test agent alone takes the validation schema meant for development and tests.
/// </summary>
internal sealed class AgentHost : IDisposable
{
    public AgentHost(params string[] pluginWildcards) : this([], pluginWildcards)
    {
    }

    public AgentHost(Guid[] pluginsToPublish, params string[] pluginWildcards)
    {
        Agent = new Agent(new UnifiedAgentConfig(Guid.NewGuid(), Guid.NewGuid())
        {
            ProductName = "ModelManagementTests",
            ServiceName = "ModelManagementTests." + Environment.ProcessId,
            PluginsToPublish = [.. pluginsToPublish],
            LogDirectory = Path.Combine(Path.GetTempPath(), "ModelManagementTests"),
            PluginWildcards = pluginWildcards,
            AutoLoadPlugins = true,
            AllowUnelevatedExecution = true,
            PluginValidationSchema = PluginValidationSchema.AllowInvalid,
        });
        Agent.Start();
    }

    public Agent Agent { get; }

    public T Plugin<T>() => Agent.PluginManager.FindPluginByType<T>();

    public void Dispose() => Agent.Dispose();
}
