/*
 * Stops the plugin. It runs the PluginStopping hook, cancels and disposes the job token source,
 * the job lock, the agent-start token source and the initialization lock, and then reports
 * stopped. Failures set an error condition, are recorded through HandleError and are rethrown.
 */
using System;
using DaldeLix.Common;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    /// <summary>
    /// A method that needs to be overriden in order to implement to perform any tasks on model close
    /// </summary>
    protected virtual void PluginStopping()
    {
    }

    /// <interface cref="IFrameworkPlugin.OnStopPlugin"/>
    public virtual void OnStopPlugin()
    {
        try
        {
            PluginStopping();

            // Cancelling before disposal signals any running job. Once the semaphores are
            // disposed, waiting on them throws, so jobs and initialization cannot run afterwards.
            _jobCancellationTokenSource.Cancel();
            _jobCancellationTokenSource.Dispose();
            _jobCtsAccess.Dispose();
            _cts.Cancel();
            _cts.Dispose();
            _initializationLock.Dispose();
            CurrentCondition = new PluginStoppedCondition();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "A failure occurred during OnStopPlugin");
            CurrentCondition = new ModelErrorCondition();
            HandleError(PluginStateInfo.ModelStopError.Reason, PluginStateInfo.ModelStopError.State.ToString());
            throw;
        }
    }
}
