/*
 * Dispatches a job to one of several typed per-model handlers that are collected through a
 * one-shot builder. Callers register run or stream handlers on the builder returned by Builder,
 * then call Build once; after that the builder rejects every further call. HandleAsync fetches the
 * job's details, asks each registered handler in registration order whether it matches, and awaits
 * the first one that does, throwing when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public partial class JobHandler : IJobHandler
{
    /// <summary>
    /// One entry per registered handler, in registration order, derived from each handler's
    /// interface type; a run and a stream handler for the same interface would give two equal
    /// entries.
    /// </summary>
    public IReadOnlyList<ModelIdentifier> ModelIdentifiers { get; private init; }
    
    /// <summary>
    /// Order matters here, because HandleAsync picks the first handler whose CanHandle returns
    /// true.
    /// </summary>
    private readonly List<ISpecificJobHandler> _handlers;
    private JobHandler(ICollection<ISpecificJobHandler> handlers)
    {
        // ToList makes a new list, so the handler keeps its own copy of the builder's
        // registrations.
        _handlers = handlers.ToList();
        ModelIdentifiers = _handlers
            .Select(h => ModelIdentifier.FromInterface(h.Interface))
            .ToList();
    }

    /// <summary>
    /// Each call returns a new builder with no registrations and its built flag unset.
    /// </summary>
    public static IJobHandlerBuilder Builder()
    {
        return new JobHandlerBuilder();
    }

    /// <summary>
    /// CanHandle decides, from the job and its fetched details, whether this handler applies;
    /// HandleAsync then does the work for that job.
    /// </summary>
    public interface ISpecificJobHandler
    {
        public Type Interface { get; }
        public ModelKind ModelKind { get; }
        public Task HandleAsync(IJob job, CancellationToken ct);
        public bool CanHandle(IJob job, JobDetails jobDetails);
    }

    private partial class JobHandlerBuilder : IJobHandlerBuilder
    {
        /// <summary>
        /// Set by Build; the register methods and any second Build call check it through
        /// ThrowIfBuilt and throw InvalidOperationException.
        /// </summary>
        private bool _built;
        public IJobHandler Build()
        {
            ThrowIfBuilt();
            _built = true;
            return new JobHandler(_handlers);
        }

        private readonly List<ISpecificJobHandler> _handlers = new();

        public IJobHandlerBuilder RegisterRunHandler<TInterface, TIn, TOut>(
            AsyncRunHandler<TIn, TOut> handler,
            Validator<TIn> inputValidator = null,
            Validator<TOut> outputValidator = null,
            InputConverter<TIn> inputConverter = null,
            OutputConverter<TOut> outputConverter = null,
            ILog log = null
        )
            where TInterface : class, IRunModel<TIn, TOut>
            where TIn : class, IInput
            where TOut : class, IOutput
        {
            ThrowIfBuilt();

            // Duplicates are checked per kind: registering the same TInterface twice as a run
            // handler throws ArgumentException, but registering it once as run and once as stream
            // does not, since ModelKind differs.
            var alreadyRegistered =
                _handlers.FirstOrDefault(h => h.ModelKind == ModelKind.Run && h.Interface == typeof(TInterface));
            if (alreadyRegistered is not null)
            {
                throw new ArgumentException("The interface " + typeof(TInterface).Name + " is already handled");
            }

            _handlers.Add(new RunHandler<TInterface, TIn, TOut>(
                handler,
                inputValidator,
                outputValidator,
                inputConverter,
                outputConverter,
                log
            ));
            // Returning the builder lets registrations be chained before Build.
            return this;
        }

        public IJobHandlerBuilder RegisterStreamHandler<TInterface, TIn, TOut>(
            AsyncStreamHandler<TIn, TOut> handler,
            Validator<TIn> inputValidator = null,
            Validator<TOut> outputValidator = null,
            InputConverter<TIn> inputConverter = null,
            OutputConverter<TOut> outputConverter = null,
            ILog log = null
        )
            where TInterface : class, IStreamModel<TIn, TOut>
            where TIn : class, IInput
            where TOut : class, IOutput
        {
            ThrowIfBuilt();

            var alreadyRegistered =
                _handlers.FirstOrDefault(h => h.ModelKind == ModelKind.Stream && h.Interface == typeof(TInterface));
            if (alreadyRegistered is not null)
            {
                throw new ArgumentException("The interface " + typeof(TInterface).Name + " is already handled");
            }

            _handlers.Add(new StreamHandler<TInterface, TIn, TOut>(
                handler,
                inputValidator,
                outputValidator,
                inputConverter,
                outputConverter,
                log
            ));
            return this;
        }

        private void ThrowIfBuilt()
        {
            if (_built)
            {
                throw new InvalidOperationException("The JobHandler has already been built");
            }
        }
    }

    public async Task HandleAsync(IJob job, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        // The details are fetched once and shared by every CanHandle call below.
        var jobDetails = await job.GetJobDetailsAsync(ct);
        // The first match wins: if two handlers accept the same model id and version, the later
        // one is never reached.
        var jobHandler = _handlers.FirstOrDefault(h => h.CanHandle(job, jobDetails));
        if (jobHandler is null)
        {
            // This exception goes to the caller, whereas failures inside a matched handler's
            // processing are reported to the job itself.
            throw new InvalidOperationException($"No handler is registered for job {jobDetails.Id} for model id {jobDetails.ModelId}");
        }

        await jobHandler.HandleAsync(job, ct);
    }
}
