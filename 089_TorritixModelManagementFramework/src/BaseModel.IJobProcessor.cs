/*
 * Runs one job at a time through the job handler built during initialization; either the caller or
 * CancelRunningJobsAsync can cancel it.
 */
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Utilities;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel : IJobProcessor
{
    /// <interface cref="IJobProcessor.RunJobAsync"/>
    public async Task RunJobAsync(IJob job, CancellationToken ct)
    {
        // Held for the whole job, so a second job waits here and CancelRunningJobsAsync cannot
        // replace the token source mid-run.
        using var _ = await _jobCtsAccess.EnterAsync(ct);
        using var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(_jobCancellationTokenSource.Token, ct);
        await ThrowIfNotInitialized().HandleAsync(job, linkedSource.Token);
    }
}
