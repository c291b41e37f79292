namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// Job variant that exposes its details, input and token as properties, where IJob has async
/// getters.
/// </summary>
public interface ICancellableJob : IJob
{
    /// <summary>
    /// The cancellation token for the job.
    /// </summary>
    CancellationToken CancellationToken { get; } 
    
    /// <summary>
    /// The metadata about the job
    /// </summary>
    JobDetails JobDetails { get; }
    
    /// <summary>
    /// The input for the job
    /// </summary>
    ModelInput Input { get; }
}
