using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Utilities;

// ReSharper disable InconsistentNaming

namespace Torritix.ModelManagement.Framework.PluginUtilities;

/// <inheritdoc />
public abstract partial class BaseModel : IJobProcessor
{
    /// <summary>
    /// A locking structure that enforces an exclusive access to jobs
    /// </summary>
    /// <remarks>
    /// This job handling implementation prohibits the parallel execution of jobs, HOWEVER,
    /// it allows the CANCELLATION of a running job, so that another job can take over.
    /// </remarks>
    private readonly SemaphoreSlim _jobCtsAccess = new(1, 1);

    /// <summary>
    /// Replaced, not reset, after cancellation, because a cancelled source stays cancelled.
    /// </summary>
    private CancellationTokenSource _jobCancellationTokenSource = new ();

    /// <summary>
    /// Cancels all the jobs that are currently running
    /// </summary>
    public async ValueTask CancelRunningJobsAsync(CancellationToken ct)
    {
        try
        {
            // Cancel before taking the lock. The running job holds the lock for its whole run, so
            // waiting first would block until the job finished on its own.
            await _jobCancellationTokenSource.CancelAsync();
        }
        finally
        {
            // We want to acquire a lock on the cancellation token source, to make sure
            // that afterwards we create a new token source for future running jobs
            using (await _jobCtsAccess.EnterAsync(CancellationToken.None))
            {
                // Swapped under the lock, so no job is linking to the old source while it is
                // disposed.
                _jobCancellationTokenSource.Dispose();
                _jobCancellationTokenSource = new CancellationTokenSource();
            }
        }
    }
}

/// <summary>
/// This part of the implementation defines the handling of <see cref="IJob"/>s
/// </summary>
public abstract partial class BaseModel
{
    /// <summary>
    /// Both checks are needed. _jobHandler stays null until LazyInitialize builds it, and
    /// _initialized becomes false after UninitializeAsync even though the handler remains.
    /// </summary>
    protected IJobHandler ThrowIfNotInitialized()
    {
        if (!_initialized || _jobHandler is null)
            throw new ModelNotInitializedException(ModelPluginInfo.Name);

        return _jobHandler;
    }
}
