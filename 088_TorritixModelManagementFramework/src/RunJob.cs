namespace Torritix.ModelManagement.Framework.Middleware;

using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using DotNext.Threading;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using StreamJsonRpc;

/// <summary>
/// Represents a job that runs an model
/// </summary>
public class RunJob : Job, IRunJob
{
    /// <summary>
    /// Indicates that the job has completed
    /// </summary>
    private readonly AsyncAutoResetEvent _completed = new(false);

    /// <summary>
    /// Holds errors
    /// </summary>
    private ExceptionDispatchInfo? _exception;

    /// <summary>
    /// The output from the run
    /// </summary>
    private ModelOutput? _output;

    /// <summary>
    /// Constructs a <see cref="RunJob"/>
    /// </summary>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="log">The log object to use</param>
    /// <param name="cancellationToken">Cancellation token for the request</param>
    private RunJob(
        JobDetails jobDetails,
        ModelInput input,
        ILog? log = null,
        CancellationToken cancellationToken = default)
        : base(jobDetails, input, log, cancellationToken)
    { }

    /// <summary>
    /// Create a job by passing the inputs as a <see cref="ModelInput"/>
    /// </summary>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="log">The log object to use</param>
    /// <param name="cancellationToken">Cancellation token for the request</param>
    /// <returns>A <see cref="RunJob"/></returns>
    public static RunJob CreateJob(
        JobDetails jobDetails,
        ModelInput input,
        ILog? log = null,
        CancellationToken cancellationToken = default)
        => new(
            jobDetails,
            input,
            log,
            cancellationToken);

    /// <summary>
    /// Create a job by passing the inputs as an object
    /// </summary>
    /// <typeparam name="T">The input object that will be converted to a <see cref="ModelInput"/></typeparam>
    /// <param name="jobDetails">Details of the job</param>
    /// <param name="input">The input to the model</param>
    /// <param name="log">The log object to use</param>
    /// <param name="cancellationToken">Cancellation token for the request</param>
    /// <returns>A <see cref="RunJob"/></returns>
    public static RunJob CreateJob<T>(
        JobDetails jobDetails,
        T input,
        ILog? log = null,
        CancellationToken cancellationToken = default) where T : class, IInput
        => new(
            jobDetails,
            ModelInput.FromInput(input),
            log,
            cancellationToken);

    /// <summary>
    /// Executed when a job has completed
    /// </summary>
    /// <returns>A task that completes when this method is finished.</returns>
    public override async System.Threading.Tasks.ValueTask OnCompletedAsync()
    {
        // The completion event is auto-reset, so one Set releases a single waiter; a second caller
        // of WaitForCompletionAsync after that waiter has been released blocks until another Set
        // or cancellation.
        try
        {
            // Notify any waiter that we are done
            _completed.Set();
            await System.Threading.Tasks.ValueTask.CompletedTask;
        }
        catch (RemoteMethodNotFoundException)
        {
            Log?.Trace("The remote method disconnected");
        }
        catch (System.Exception e)
        {
            Log?.Error(e, "An exception occurred while running OnCompletedAsync");
        }
    }

    /// <summary>
    /// Executed when a job has an error
    /// </summary>
    /// <param name="ex">Error that was thrown during processing</param>
    /// <returns>A task that completes when this method is finished.</returns>
    public override async System.Threading.Tasks.ValueTask OnErrorAsync(System.Exception ex)
    {
        try
        {
            // Capturing the dispatch info keeps the original stack trace, so the rethrow in
            // WaitForCompletionAsync shows where the model failed rather than where the waiter
            // resumed.
            _exception = ExceptionDispatchInfo.Capture(ex);
            await System.Threading.Tasks.ValueTask.CompletedTask;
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
    /// Executed when the job completed successfully with an output
    /// </summary>
    /// <param name="output">Output from the job</param>
    /// <returns>A task that completes when this method is finished.</returns>
    public async System.Threading.Tasks.ValueTask OnSuccessAsync(ModelOutput output)
    {
        try
        {
            // The output must be stored before OnCompletedAsync runs; if completion is signalled
            // first, the waiter finds neither output nor error and throws
            // InvalidOperationException.
            _output = output;
            await System.Threading.Tasks.ValueTask.CompletedTask;
        }
        catch (RemoteMethodNotFoundException)
        {
            Log?.Trace("The remote method disconnected");
        }
        catch (System.Exception e)
        {
            Log?.Error(e, "An exception occurred while running OnSuccessAsync");
        }
    }

    /// <summary>
    /// Waits for the model to run then returns the model output
    /// </summary>
    /// <param name="ct">A cancellation token</param>
    /// <returns>A model output</returns>
    /// <exception cref="OperationCanceledException">If the App is exiting</exception>
    /// <exception cref="System.InvalidOperationException">If the model finished without an output or exception</exception>
    public async Task<ModelOutput> WaitForCompletionAsync(CancellationToken ct)
    {
        // Throws before waiting, so an already cancelled token never consumes a completion signal.
        ct.ThrowIfCancellationRequested();
        await _completed.WaitAsync(ct);

        // An error takes precedence over any output, so a job that reported both surfaces the
        // exception.
        _exception?.Throw();

        // Reaching here with a null output means completion was signalled with no success or error
        // callback first.
        return
            _output
            ?? throw new InvalidOperationException("The job completed before the output or error were set");

    }
}
