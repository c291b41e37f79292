/*
 * Adapts a typed streaming model function to the job interface, matching jobs by model id, version
 * and stream job type. It converts and validates the job's input, then runs the model with a
 * callback that forwards each result to the job. Each streamed output is validated and converted
 * before being sent with OnNextAsync; an error result is logged and reported, and a completed
 * result marks the job completed. Any exception raised while preparing input or running the model
 * is logged, reported as an error and followed by completion, and is not rethrown.
 */
using System;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using Newtonsoft.Json;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public partial class JobHandler
{
    private record StreamHandler<TInterface, TIn, TOut>(
        AsyncStreamHandler<TIn, TOut> Handler,
        Validator<TIn> InputValidator,
        Validator<TOut> OutputValidator,
        InputConverter<TIn> InputConverter,
        OutputConverter<TOut> OutputConverter,
        ILog Log = null
    ) : ISpecificJobHandler
        where TInterface : class, IStreamModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput
    {
        /// <summary>
        /// Computed once per instance from TInterface, and compared against the job details in
        /// CanHandle.
        /// </summary>
        private readonly ModelIdentifier _modelIdentifier = ModelIdentifier.FromInterface<TInterface>();
        public Type Interface => typeof(TInterface);
        public ModelKind ModelKind => ModelKind.Stream;

        public bool CanHandle(IJob job, JobDetails jobDetails)
        {
            // Both id and version must match; a job with the same model id but a different version
            // returns false before the job type is checked.
            if (jobDetails.ModelId != _modelIdentifier.ModelId ||
                jobDetails.Version != _modelIdentifier.Version)
            {
                return false;
            }

            return job is IStreamJob;
        }

        public async Task HandleAsync(IJob job, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // This throw happens outside the try block below, so it reaches the caller instead of
            // being reported to the job.
            if (job is not IStreamJob streamJob)
            {
                throw new InvalidOperationException("The job was not a IStreamJob");
            }

            await HandleStreamAsync(streamJob, ct);
        }

        private async Task<bool> HandleStreamAsync(IStreamJob job, CancellationToken ct)
        {
            try
            {
                ct.ThrowIfCancellationRequested();
                // Everything is wrapped in a try-catch block to ensure that we can correctly propagate any errors back
                // to the modelmgr and ensure that all jobs finish with either a success or an error state
                var input = await job.GetModelInputAsync(ct);
                var inputs = await ToInputAsync(input, ct);
                await InputValidator(inputs, ct);
                var streamer = new Streamer<TOut>(async (r) =>
                {
                    // Cases are tested in order, so a result flagged Completed only completes the
                    // job even if it also carries an error or output, an error wins over an
                    // output, and a result with none of these throws.
                    await (r switch {
                        { Completed: true } => job.OnCompletedAsync(),
                        { Error: { } } => Error(job, r.Error),
                        { Output: { }} => Stream(job, r.Output, ct),
                        _ => throw new InvalidOperationException($"Unexpected result {r}"),
                    });
                });
                // On this path nothing here calls OnCompletedAsync; the job is completed on
                // success only when the model passes a Completed result to the streamer.
                await Handler(inputs, streamer, ct);
                return true;
            }
            catch (Exception ex)
            {
                Log?.Error(ex, "An exception occurred during HandleStreamAsync");
                await job.OnErrorAsync(ex);
                await job.OnCompletedAsync();
                // We've processed the message adequately, so it shouldn't be retried
                return true;
            }
            
            // Only JsonSerializationException is wrapped with the target type name; other
            // conversion failures pass through unchanged, and both end in the outer catch.
            async ValueTask<TIn> ToInputAsync(ModelInput input, CancellationToken ct)
            {
                try
                {
                    return await InputConverter(input, ct);
                }
                catch (JsonSerializationException e)
                {
                    throw new InvalidOperationException("Failed to convert ModelInput to " + typeof(TIn).Name, e);
                }
            }

            // Reports the error without completing the job; completion still needs a separate
            // Completed result.
            async ValueTask Error(IStreamJob job, Exception ex)
            {
                Log?.Error(ex, "The model threw an error");
                await job.OnErrorAsync(ex);
            }

            async ValueTask Stream(IStreamJob job, TOut output, CancellationToken ct)
            {
                // Cancellation is checked per item, so once the token is cancelled, later outputs
                // are neither validated nor sent.
                ct.ThrowIfCancellationRequested();
                await OutputValidator(output, ct);
                var outputConverted = await OutputConverter(output, ct);
                await job.OnNextAsync(outputConverted);
            }
        }
    }
}
