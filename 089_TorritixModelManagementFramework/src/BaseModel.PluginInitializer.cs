/*
 * Initializes the model once using double-checked locking: a fast unlocked check, then the same
 * check under the semaphore. LazyInitialize resolves dependencies and builds the job handler
 * before the derived InitializeImplAsync runs.
 */
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;
using System;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    private readonly SemaphoreSlim _initializationLock = new (1,1);

    /// <summary>
    /// Initializes the plugin. This needs to be called before attempting to execute any jobs.
    /// </summary>
    public async Task InitializeAsync(CancellationToken ct)
    {
        if (_initialized)
            return;

        using var _ = await _initializationLock.EnterAsync(ct);
        // Rechecked after the wait, because another caller may have finished initialization in the
        // meantime.
        if (_initialized)
            return;

        try
        {
            CurrentCondition = new ModelInitializingCondition();
            await LazyInitialize(ct);
            await InitializeImplAsync(ct);
            _initialized = true;
            CurrentCondition = new ModelInitializedCondition();
        }
        catch (Exception ex)
        {
            // Leaves the model uninitialized so that a later call retries; the exception still
            // reaches the caller.
            _initialized = false;
            Log.Error(ex, "An exception occurred during InitializeAsync");
            CurrentCondition = new ModelInitializationErrorCondition();
            HandleError(PluginStateInfo.ModelInitializationError.Reason, PluginStateInfo.ModelInitializationError.State.ToString());
            throw;
        }
    }
}
