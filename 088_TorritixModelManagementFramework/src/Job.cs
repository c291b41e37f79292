using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// The base class for all jobs.
/// </summary>
/// <remarks>
/// Constructor.
/// </remarks>
public abstract class Job(JobDetails jobDetails, ModelInput input, ILog log, CancellationToken cancellationToken) : ICancellableJob, IDisposable
{
    /// <summary>
    /// Set once from the constructor; derived jobs can read it but not replace it.
    /// </summary>
    protected ILog Log { get; private init; } = log;

    public JobDetails JobDetails { get; } = jobDetails;

    public ModelInput Input { get; } = input;

    /// <summary>
    /// Gets the cancellation token.
    /// </summary>
    public CancellationToken CancellationToken { get; } = cancellationToken;

    /// <inheritdoc />
    public void Dispose()
    {
    }

    /// <summary>
    /// Gets the job details for this job.
    /// </summary>
    /// <param name="ct">The cancellation token for the operation.</param>
    /// <returns>The job details.</returns>
    public ValueTask<JobDetails> GetJobDetailsAsync(CancellationToken ct) =>
        ValueTask.FromResult(JobDetails);

    /// <summary>
    /// Gets the "Input" data for this job.
    /// </summary>
    /// <param name="ct">The cancellation token for the operation.</param>
    /// <returns>The job "Input".</returns>
    public ValueTask<ModelInput> GetModelInputAsync(CancellationToken ct) =>
        ValueTask.FromResult(Input);

    /// <summary>
    /// Called by the proxy for the job when an error occurs during the processing
    /// of the job. This method is to be implemented in derived (concrete) job
    /// classes to handle job-specific error handling.
    /// </summary>
    /// <param name="ex">The exception that caused the error.</param>
    /// <returns>A Task representing the job work.</returns>
    public abstract ValueTask OnErrorAsync(Exception ex);

    /// <summary>
    /// Called by the proxy for the job when it successfully completes. This method
    /// is to be implemented in derived (concrete) job classes to handle job-specific completion
    /// tasks.
    /// </summary>
    public abstract ValueTask OnCompletedAsync();
}
