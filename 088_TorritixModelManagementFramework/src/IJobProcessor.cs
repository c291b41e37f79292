/*
 * Contract for running one IJob and for cancelling running jobs; both calls take a cancellation
 * token.
 */
namespace Torritix.ModelManagement.Framework.Middleware;

public interface IJobProcessor
{
    Task RunJobAsync(IJob job, CancellationToken ct);
    ValueTask CancelRunningJobsAsync(CancellationToken ct);
}
