using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// The marshaled job lives only for the RPC call it is passed in. A receiver can probe for IRunJob
/// and IStreamJob by the optional-interface ids 1 and 2.
/// </summary>
[RpcMarshalable(CallScopedLifetime = true)]
[RpcMarshalableOptionalInterface(1, typeof(IRunJob))]
[RpcMarshalableOptionalInterface(2, typeof(IStreamJob))]
public interface IJob : IDisposable
{
    /// <summary>
    /// Gets the required job details from the request
    /// </summary>
    ValueTask<JobDetails> GetJobDetailsAsync(CancellationToken ct);
    
    /// <summary>
    /// Get the model input from the request
    /// </summary>
    ValueTask<ModelInput> GetModelInputAsync(CancellationToken ct);

    /// <summary>
    /// Called when there is an error
    /// </summary>
    /// <param name="ex">The exception that was thrown</param>
    ValueTask OnErrorAsync(Exception ex);

    /// <summary>
    /// Called when the job has completed
    /// </summary>
    ValueTask OnCompletedAsync();
}
