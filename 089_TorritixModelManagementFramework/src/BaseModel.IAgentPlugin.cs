/*
 * Holds the agent-facing plugin info, the logger and the model plugin info, each set once by the
 * constructor. The model plugin info is handed back as an already-completed value task, so callers
 * never wait for it.
 */
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel : IModelPlugin, IReceivesAgentNotifications
{
    /// <summary>
    /// Built at the end of the constructor from the PluginAttribute and returned unchanged by
    /// GetAgentPluginInfo.
    /// </summary>
    private readonly AgentPluginInfo _agentPluginInfo;

    protected DaldeLix.Common.ILog Log { get; private init; } = null!;
    protected ModelPluginInfo ModelPluginInfo { get; private init; } = null!;

    #region Interface Implementation

    /// <summary>
    /// Retrieves the model plugin info
    /// </summary>
    /// <seealso cref="IModelPlugin.GetModelPluginInfoAsync"/>
    public ValueTask<ModelPluginInfo> GetModelPluginInfoAsync(CancellationToken ct)
    {
        return ValueTask.FromResult(ModelPluginInfo);
    }
    #endregion
}
