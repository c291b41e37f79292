using System;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using Newtonsoft.Json;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public partial class JobHandler
{
    /// <summary>
    /// Handles single-result jobs: convert input, validate, run, validate output, then report
    /// success, or report an error if any of these fail.
    /// </summary>
    private record RunHandler<TInterface, TIn, TOut>(
        AsyncRunHandler<TIn, TOut> Handler,
        Validator<TIn> InputValidator,
        Validator<TOut> OutputValidator,
        InputConverter<TIn> InputConverter,
        OutputConverter<TOut> OutputConverter,
        ILog Log = null
    ) : ISpecificJobHandler
        where TInterface : class, IRunModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput
    {
        private readonly ModelIdentifier _modelIdentifier = ModelIdentifier.FromInterface<TInterface>();
        public Type Interface => typeof(TInterface);
        public ModelKind ModelKind => ModelKind.Run;

        public bool CanHandle(IJob job, JobDetails jobDetails)
        {
            // A job matches only when both model id and version equal the identifier taken from
            // TInterface.
            if (jobDetails.ModelId != _modelIdentifier.ModelId ||
                jobDetails.Version != _modelIdentifier.Version)
            {
                return false;
            }

            return job is IRunJob;
        }

        public async Task HandleAsync(IJob job, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // Guards against calls that bypass CanHandle; this throw happens outside the try
            // block, so the job gets no error report.
            if (job is not IRunJob runJob)
            {
                throw new InvalidOperationException("The job was not a IRunJob");
            }

            await HandleRunAsync(runJob, ct);
        }

        private async Task<bool> HandleRunAsync(IRunJob job, CancellationToken ct)
        {
            try
            {
                ct.ThrowIfCancellationRequested();
                // Everything is wrapped in a try-catch block to ensure that we can correctly propagate any errors back
                // to the modelmgr and ensure that all jobs finish with either a success or an error state
                var input = await job.GetModelInputAsync(ct);
                var inputs = await ToInputAsync(input, ct);
                await InputValidator(inputs, ct);

                var result = await Handler(inputs, ct);
                await OutputValidator(result, ct);

                // Success is reported before completion; any exception from conversion or
                // OnSuccessAsync falls into the catch, which reports an error on the same job.
                await job.OnSuccessAsync(await OutputConverter(result, ct));
                await job.OnCompletedAsync();

                return true;
            }
            catch (Exception ex)
            {
                Log?.Error(ex, "An exception occurred during HandleRunAsync");
                // If the payload wasn't a valid TIn, we know how to send an error, so lets do that
                await job.OnErrorAsync(ex);
                // Completion is sent on both paths, so every job that reaches the try block ends
                // with OnCompletedAsync.
                await job.OnCompletedAsync();
                // We've processed the message adequately, so it shouldn't be retried
                return true;
            }

            async ValueTask<TIn> ToInputAsync(ModelInput input, CancellationToken ct)
            {
                try
                {
                    // Only JsonSerializationException is wrapped to name the target type; other
                    // converter failures propagate unchanged into the outer catch.
                    return await InputConverter(input, ct);
                }
                catch (JsonSerializationException e)
                {
                    throw new InvalidOperationException("Failed to convert ModelInput to " + typeof(TIn).Name, e);
                }
            }
        }
    }
}
