using System;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    /// <summary>
    /// Called when all plugins have been initialized
    /// </summary>
    private async Task OnAgentStartedAsync(CancellationToken ct)
    {
        // Runs as a task that nothing awaits. Failures are therefore logged and recorded as error
        // conditions, not rethrown.
        try
        {
            ct.ThrowIfCancellationRequested();
            // With the default override, compilation is skipped and the model goes straight to
            // Uninitialized.
            if (await RequiresCompilationAsync(ct))
            {
                CurrentCondition = new ModelCompilingCondition();
                await CompilationImplAsync(ct);
            }

            // Uninitialized here means ready for InitializeAsync.
            CurrentCondition = new ModelUninitializedCondition();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "An exception occurred during OnAgentStartedAsync");
            CurrentCondition = new ModelCompilationErrorCondition();
            HandleError(PluginStateInfo.ModelCompilationError.Reason, PluginStateInfo.ModelCompilationError.State.ToString());
        }
    }

    /// <summary>
    /// A method that needs to be overriden in order to perform model compilation
    /// </summary>
    /// <param name="ct">A cancellation token</param>
    protected virtual Task CompilationImplAsync(CancellationToken ct)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// A method that needs to be overriden in order to determine if compilation is needed
    /// </summary>
    /// <remarks>
    /// If true, the model will take care of invocing the <see cref="CompilationImplAsync"/>
    /// method. The default behavior is to return false.
    /// </remarks>
    /// <param name="ct">A cancellation token</param>
    protected virtual ValueTask<bool> RequiresCompilationAsync(CancellationToken ct)
    {
        return ValueTask.FromResult(false);
    }

    /// <summary>
    /// A method that needs to be overriden in order to perform model initialization
    /// </summary>
    /// <param name="ct">A cancellation token</param>
    protected abstract Task InitializeImplAsync(CancellationToken ct);

    /// <summary>
    /// A method that needs to be overriden in order to implement to perform any tasks on model shutdown
    /// </summary>
    protected abstract Task UninitializeImplAsync(CancellationToken ct);

    /// <summary>
    /// Uninitializes the plugin.
    /// </summary>
    public async Task UninitializeAsync(CancellationToken ct)
    {
        try
        {
            CurrentCondition = new ModelUninitializingCondition();
            await UninitializeImplAsync(ct);
            // Cleared only on success. A failed uninitialize leaves _initialized as it was, so
            // jobs can still pass ThrowIfNotInitialized.
            _initialized = false;
            CurrentCondition = new ModelUninitializedCondition();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "An exception occurred during UninitializeAsync");
            CurrentCondition = new ModelUninitializationErrorCondition();
            HandleError(PluginStateInfo.ModelUninitializationError.Reason, PluginStateInfo.ModelUninitializationError.State.ToString());
            throw;
        }
    }
}
