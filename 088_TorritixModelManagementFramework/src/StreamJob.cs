namespace Torritix.ModelManagement.Framework.Middleware;

using System;
using System.Threading;
using System.Threading.Tasks;
using DotNext.Threading;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Utilities;
using StreamJsonRpc;

/// <summary>
/// Represents a streaming job that will asynchronously forward the output to a callback.
/// </summary>
public class StreamJob : Job, IStreamJob
{
    /// <summary>
    /// Holds the callback to provide the output model data to
    /// </summary>
    private readonly IAsyncObserver<ModelOutput> _callback;

    /// <summary>
    /// Indicates whether the completion callback has been made
    /// </summary>
    private bool _completed;

    /// <summary>
    /// Used to serialize the completed callback
    /// </summary>
    private readonly SemaphoreSlim _completeSem = new(1, 1);

    /// <summary>
    /// Whether on completed is finished
    /// </summary>
    private readonly AsyncAutoResetEvent _completedNotification = new(false);

    /// <summary>
    /// Constructs a <see cref="StreamJob"/>
    /// </summary>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="callback">Where to send the output of the model</param>
    /// <param name="log">The log to use for tracing</param>
    /// <param name="cancellationToken">Cancellation token for the
    /// job</param>
    private StreamJob(
        JobDetails jobDetails,
        ModelInput input,
        IAsyncObserver<ModelOutput> callback,
        ILog? log = null,
        CancellationToken cancellationToken = default)
        : base(jobDetails, input, log, cancellationToken)
    {
        _callback = callback;
    }

    /// <summary>
    /// Create a job by passing the inputs as a <see cref="ModelInput"/>
    /// </summary>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="callback">Where to send the output of the model</param>
    /// <param name="log">The log object to use</param>
    /// <param name="cancellationToken">Cancellation token for the request</param>
    /// <returns>A <see cref="StreamJob"/></returns>
    public static StreamJob CreateJob(
        JobDetails jobDetails,
        ModelInput input,
        IAsyncObserver<ModelOutput> callback,
        ILog? log = null,
        CancellationToken cancellationToken = default)
        => new(
            jobDetails,
            input,
            callback,
            log,
            cancellationToken);

    /// <summary>
    /// Create a job by passing the inputs as an object
    /// </summary>
    /// <typeparam name="T">The input object that will be converted to a <see cref="ModelInput"/></typeparam>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="log">The log object to use</param>
    /// <param name="callback">Where to send the output of the model</param>
    /// <param name="cancellationToken">Cancellation token for the request</param>
    /// <returns>A <see cref="StreamJob"/></returns>
    public static StreamJob CreateJob<T>(
        JobDetails jobDetails,
        T input,
        IAsyncObserver<ModelOutput> callback,
        ILog? log = null,
        CancellationToken cancellationToken = default) where T : class, IInput 
        => new(
            jobDetails,
            ModelInput.FromInput(input),
            callback,
            log,
            cancellationToken);

    /// <summary>
    /// Executed when a job has an output that should be forwarded
    /// </summary>
    /// <param name="output">The model output</param>
    /// <returns>A value task of when the work has been queued</returns>
    public async ValueTask OnNextAsync(ModelOutput output)
    {
        // Observer failures, including a vanished remote end, are logged and swallowed so one bad
        // callback does not fault the job's producer.
        try
        {
            await _callback.OnNextAsync(output);
        }
        catch (RemoteMethodNotFoundException)
        {
            Log?.Trace("The remote method disconnected");
        }
        catch (System.Exception e)
        {
            Log?.Error(e, "An exception occurred while running OnNextAsync");
        }
    }

    /// <summary>
    /// Executed when a job has an error
    /// </summary>
    /// <param name="ex">Error that was thrown during processing</param>
    /// <returns>A task that completes when this method is finished.</returns>
    public override async ValueTask OnErrorAsync(System.Exception ex)
    {
        try
        {
            await _callback.OnErrorAsync(ex);
        }
        catch (RemoteMethodNotFoundException)
        {
            Log?.Trace("The remote method disconnected");
        }
        catch (System.Exception e)
        {
            Log?.Error(e, "An exception occurred while running OnErrorAsync");
        }
    }

    /// <summary>
    /// Executed when a job has completed
    /// </summary>
    /// <returns>A task that completes when this method is finished.</returns>
    public override async ValueTask OnCompletedAsync()
    {
        // The semaphore serialises racing completions so the observer's completion callback runs
        // at most once.
        try
        {
            // We will trigger completed a single time and then our owning service can
            // dispose of us when it is "finished"
            using (await _completeSem.EnterAsync(CancellationToken))
            {
                // A repeat completion is reported through the error log by the catch below, not
                // thrown to the caller.
                if (_completed)
                {
                    throw new InvalidOperationException("This job has already been completed");
                }

                // The observer is completed inside the lock so a concurrent second completion
                // waits and then sees the flag set.
                _completed = true;
                await _callback.OnCompletedAsync();
            }
        }
        catch (RemoteMethodNotFoundException)
        {
            Log?.Trace("The remote method disconnected");
        }
        catch (System.Exception e)
        {
            Log?.Error(e, "An exception occurred while running OnCompletedAsync");
        }
        finally
        {
            // Set in finally so a failed or disconnected observer still counts as completed and
            // waiters are always released.
            _completed = true;

            // Trigger that we are completed which will allow any listener to complete
            _completedNotification.Set();
        }
    }

    /// <summary>
    /// Used to wait until streaming data has completed.  This streaming data is still asynchronous
    /// and non-blocking
    /// </summary>
    /// <param name="ct">Cancellation token for the request</param>
    /// <returns>A task that completes when the stream has completed</returns>
    public async ValueTask WaitForStreamCompletionAsync(CancellationToken ct)
    {
        // The event is auto-reset, so only one waiter is released per completion; a later second
        // waiter blocks until cancelled.
        ct.ThrowIfCancellationRequested();
        await _completedNotification.WaitAsync(ct);
    }
}
