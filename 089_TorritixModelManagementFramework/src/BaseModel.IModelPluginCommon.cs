/*
 * Starts the plugin and reports faults. OnStartPlugin runs the overridable PluginStarting hook and
 * then sets the condition to started. On any exception it sets an error condition, records an
 * error entry through HandleError and rethrows to the host. The stop, initialize, uninitialize and
 * compile paths share HandleError. GetCoreVersionAsync reports the assembly version of the library
 * that defines IModelInterface.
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
using System;
using System.Reflection;
using Torritix.ModelManagement.Framework.Exceptions;
using IModelPluginCommon = Torritix.ModelManagement.Framework.Middleware.IModelPluginCommon;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel : IModelPluginCommon
{
    #region IAgentPlugin Implementation

    /// <interface cref="IAgentPlugin.GetAgentPluginInfo"/>
    public AgentPluginInfo GetAgentPluginInfo()
    {
        return _agentPluginInfo;
    }

    /// <summary>
    /// A method that needs to be overriden in order to implement to perform any tasks on model start
    /// </summary>
    protected virtual void PluginStarting()
    {
    }

    /// <interface cref="IAgentPlugin.OnStartPlugin"/>
    public void OnStartPlugin()
    {
        try
        {
            PluginStarting();
            CurrentCondition = new PluginStartedCondition();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "A failure occurred during OnStartPlugin");
            CurrentCondition = new ModelErrorCondition();
            // The state enum's name becomes the error code and the reason text becomes its
            // description.
            HandleError(PluginStateInfo.ModelStartError.Reason, PluginStateInfo.ModelStartError.State.ToString());
            throw;
        }
    }
    #endregion

    #region IFrameworkPlugin Implementation

    /// <summary>
    /// Builds one error record with a count of 1 and identical first and last timestamps, using the
    /// plugin name from the agent plugin info as its source and repository key.
    /// </summary>
    private void HandleError(string description, string code)
    {
        var errorData = new ErrorData()
        {
            Version = _agentPluginInfo.PluginVersion,
            FirstTime = DateTime.UtcNow,
            LastTime = DateTime.UtcNow,
            Count = 1,
            Description = description,
            Code = code,
            Type = ErrorData.ErrorType.System,
            Source = _agentPluginInfo.PluginName,
        };

        errorDataRepository.PushErrorData(errorData.Source, errorData);
    }
    #endregion
    
    /// <inheritdoc/>
    public Task<Version> GetCoreVersionAsync(CancellationToken ct)
    {
        // Throws instead of returning null when the interface assembly carries no version.
        return Task.FromResult(typeof(IModelInterface).Assembly.GetName().Version ?? throw new InvalidProgramException());
    }
}
