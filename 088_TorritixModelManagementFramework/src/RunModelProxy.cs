namespace Torritix.ModelManagement.Framework.Middleware;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using StreamJsonRpc;
using Torritix.UnifiedAgent.RemotePlugin.Common.PluginConditions;

/// <summary>
/// Client proxy for a <see cref="IRunModel{TInput,TOutput}"/>
/// </summary>
/// <typeparam name="TInput">The input type of the model</typeparam>
/// <typeparam name="TOutput">The output type of the model</typeparam>
public class RunModelProxy<TInput, TOutput> : DispatchProxy
    where TInput : class, IInput
    where TOutput : class, IOutput
{
    /// <summary>
    /// Set only by CreateAsync after Create returns; calls made through a proxy built any other way
    /// find it null and throw the invalid state error.
    /// </summary>
    private Implementation? _implementation;

    /// <summary>
    /// Creates a proxy to a model
    /// </summary>
    /// <typeparam name="T">Interface that the proxy should implement</typeparam>
    /// <param name="model">The model that the proxy forwards calls to</param>
    /// <param name="condition">Object used to track pass-thru conditions that may affect job execution</param>
    /// <param name="log">Logging object</param>
    /// <param name="ct">A cancellation token</param>
    /// <returns>A proxy that can call the model's remote ModelDescriptor</returns>
    /// <exception cref="InvalidOperationException">An error occurred creating the proxy</exception>
    public static async Task<T> CreateAsync<T>(
        IModel model,
        IFrameworkPluginConditionNotification condition,
        ILog log,
        CancellationToken ct) where T : class, IRunModel<TInput, TOutput>
    {
        ct.ThrowIfCancellationRequested();

        // DispatchProxy.Create returns an instance of the proxy class implementing T, so the cast
        // fails only if that contract is broken.
        var proxy = Create<T, RunModelProxy<TInput, TOutput>>() as RunModelProxy<TInput, TOutput>
                    ?? throw new InvalidOperationException("Unable to generate a proxy for T");
        // The descriptor is fetched once here and then served from the cached value; later
        // descriptor changes on the model are not seen through this proxy.
        proxy._implementation = new Implementation(
            model,
            await model.GetModelDescriptorAsync(ct),
            condition,
            log);
        return proxy as T;
    }

    /// <summary>
    /// Dispatch is by the declaring interface, so a method inherited by T from some other interface
    /// falls through to the unsupported error.
    /// </summary>
    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        ArgumentNullException.ThrowIfNull(targetMethod);

        var declType = targetMethod.DeclaringType;

        return
            declType == (typeof(IRunModel<TInput, TOutput>))
            ? HandleRunModel(targetMethod, args)
            : declType == (typeof(IDisposable))
            ? this.HandleDisposable(targetMethod)
            : declType == (typeof(IModelInterface))
            ? this.HandleModelInterface(targetMethod, args)
            : throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported");
    }

    private object? HandleRunModel(MethodInfo targetMethod, object?[]? args)
    {
        _ = _implementation ?? throw new InvalidOperationException("The proxy is in an invalid state");

        // The CancellationToken arrives boxed, so it is unboxed as a nullable; a missing or
        // wrong-typed argument becomes null and is rejected as an argument error instead of
        // running uncancellable.
        async Task<TOutput> Run(TInput? inputs, ConstraintSpec? constraints, string? traceId, CancellationToken? ct)
        {
            ArgumentNullException.ThrowIfNull(inputs);
            ArgumentNullException.ThrowIfNull(ct);

            // A null constraint argument takes the overload that substitutes empty constraints, so
            // null and ConstraintSpec.Empty() run the same way.
            return
                constraints is null
                ? await _implementation!.RunAsync(inputs, traceId, ct.Value)
                : await _implementation!.RunAsync(inputs, constraints, traceId, ct.Value);
        }

        // Overloads share a name, so they are told apart by argument count: three for run without
        // constraints, four with them.
        object? result
            = targetMethod.Name switch
            {
                nameof(_implementation.RunAsync) when args?.Length == 3
                    => Run(
                        args?[0] as TInput,
                        null,
                        args?[1] as string,
                        args?[2] as CancellationToken?),
                nameof(_implementation.RunAsync) when args?.Length == 4
                    => Run(
                        args?[0] as TInput,
                        (args?[1] as ConstraintSpec),
                        args?[2] as string,
                        args?[3] as CancellationToken?),

                "get_ModelDescriptor"
                    => _implementation!.ModelDescriptor,

                _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
            };

        return result;
    }

    private object? HandleModelInterface(MethodInfo targetMethod, object?[]? args)
    {
        _ = _implementation ?? throw new InvalidOperationException("The proxy is in an invalid state");

        // Each local function returns the same task shape as the interface method, since the proxy
        // must hand back an object the caller can await as that type.
        async ValueTask<IReadOnlyList<ConstraintId>> GetSupported(CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }
            return await _implementation!.GetSupportedConstraintsAsync(ct.Value);
        }

        // The constraint id is a nullable value type here because the as cast yields null when the
        // argument is absent or of another type.
        async ValueTask<IReadOnlyList<IConstraintValue>> GetValues(ConstraintId? id, CancellationToken? ct)
        {
            if (id is null)
            {
                throw new ArgumentNullException(nameof(id));
            }
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }
            return await _implementation!.GetConstraintValuesAsync((ConstraintId)id, (CancellationToken)ct);
        }

        async ValueTask Load(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            // Both branches yield a ValueTask, so the switch picks which load to start and it is
            // awaited once.
            await (constraintSpec switch
            {
                null => _implementation!.LoadModelAsync(ct.Value),
                _ => _implementation!.LoadModelAsync(constraintSpec, ct.Value)
            });
        }

        async ValueTask<bool> IsLoaded(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return constraintSpec switch
            {
                null => await _implementation!.IsLoadedAsync(ct.Value),
                _ => await _implementation!.IsLoadedAsync(constraintSpec, ct.Value)
            };
        }

        // The null and constraint overloads of load and loaded checks are told apart by argument
        // count: one means no constraints, two means constraints then token.
        object? result
            = targetMethod.Name switch
            {
                nameof(_implementation.GetSupportedConstraintsAsync)
                                            => GetSupported(args?[0] as CancellationToken?),
                nameof(_implementation.GetConstraintValuesAsync)
                                            => GetValues(
                                                args?[0] as ConstraintId?,
                                                args?[1] as CancellationToken?),
                nameof(_implementation.LoadModelAsync) when args?.Length == 1
                                            => Load(
                                                null,
                                                args?[0] as CancellationToken?),
                nameof(_implementation.LoadModelAsync) when args?.Length == 2
                                            => Load(
                                                (args?[0] as ConstraintSpec),
                                                args?[1] as CancellationToken?),
                nameof(_implementation.IsLoadedAsync) when args?.Length == 1
                                            => IsLoaded(
                                                null,
                                                args?[0] as CancellationToken?),
                nameof(_implementation.IsLoadedAsync) when args?.Length == 2
                                            => IsLoaded(
                                                (args?[0] as ConstraintSpec),
                                                args?[1] as CancellationToken?),

                _                           => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
            };

        return result;
    }

    /// <summary>
    /// Disposing the proxy disposes the wrapped model, so the proxy owns the model's lifetime.
    /// </summary>
    private object? HandleDisposable(MethodInfo targetMethod)
    {
        _ = _implementation ?? throw new InvalidOperationException("The proxy is in an invalid state");

        object? result
            = targetMethod.Name switch
            {
                nameof(_implementation.Dispose)
                    => Dispose(_implementation),

                _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
            };

        object? Dispose(IDisposable? disposableImplementation)
        {
            disposableImplementation!.Dispose();
            return null;
        }

        return result;
    }

    /// <summary>
    /// Concrete implementation
    /// </summary>
    private class Implementation : IRunModel<TInput, TOutput>
    {
        /// <summary>
        /// A logging object
        /// </summary>
        private readonly ILog? _log;

        /// <summary>
        /// Model providing implementation
        /// </summary>
        private readonly IModel _model;

        /// <summary>
        /// Object used to track pass-thru conditions that may affect job execution
        /// </summary>
        private readonly IFrameworkPluginConditionNotification _condition;

        /// <summary>
        /// Constructs an object that passes through the Model Interface
        /// </summary>
        /// <param name="model">Concrete implementation of the Model</param>
        /// <param name="remoteModelDescriptor"><see cref="ModelDescriptor"/> that we are providing access to</param>
        /// <param name="condition">Object used to track pass-thru conditions that may affect job execution</param>
        /// <param name="log">The logging object</param>
        public Implementation(
            IModel model,
            ModelDescriptor remoteModelDescriptor,
            IFrameworkPluginConditionNotification? condition = null,
            ILog? log = null)
        {
            _model = model;
            // The condition is required even though the parameter is optional, so the null
            // branches in the invoke helpers are never taken for an instance built here.
            _condition = condition ?? throw new ArgumentNullException(nameof(condition));
            _log = log;
            this.ModelDescriptor = remoteModelDescriptor;
        }

        /// <summary>
        /// The descriptor of the model that we are providing access to
        /// </summary>
        public ModelDescriptor ModelDescriptor { get; private init; }

        /// <summary>
        /// Run the model asynchronously with empty constraints
        /// </summary>
        /// <param name="inputs">The input data for the model</param>
        /// <param name="traceId">Used to trace the run of the model</param>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>The <see cref="ModelOutput">model output</see></returns>
        public async Task<TOutput> RunAsync(TInput inputs, string? traceId, CancellationToken ct)
        => await this.RunAsync(inputs, ConstraintSpec.Empty(), traceId, ct);

        /// <summary>
        /// Run the model asynchronously with constraints
        /// </summary>
        /// <param name="inputs">The input data for the model</param>
        /// <param name="constraints">Constraints to apply to this run</param>
        /// <param name="traceId">Used to trace the run of the model</param>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>The <see cref="ModelOutput">model output</see></returns>
        public async Task<TOutput> RunAsync(TInput inputs, ConstraintSpec constraints, string? traceId, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
                async Task<TOutput> (ct) =>
                    (await _model.RunAsync(ModelInput.FromInput(inputs), constraints, traceId, ct))
                    .ToOutput<TOutput>(),
                ct);

        /// <summary>
        /// Returns a collection of the supported constraints
        /// </summary>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>Constraint Id's that the model supports</returns>
        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
                async ValueTask<IReadOnlyList<ConstraintId>> (ct) => await _model.GetSupportedConstraintsAsync(ct),
                ct);

        /// <summary>
        /// Returns the values that may be used for a constraint
        /// </summary>
        /// <param name="id">A constraint Id</param>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>Collection of possible values for the constraint ID</returns>
        public async ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId id, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
                async ValueTask<IReadOnlyList<IConstraintValue>> (ct) => await _model.GetConstraintValuesAsync(id, ct),
                ct);

        /// <summary>
        /// Implements <see cref="IDisposable"/>
        /// </summary>
        public void Dispose() => _model?.Dispose();

        /// <summary>
        /// Load the model synchronously with the provided constraints.
        /// Calling <see cref="LoadModelAsync(CancellationToken)"/> after this load has been completed
        /// will have no effect
        /// </summary>
        /// <param name="constraints">User provided constraints to the model</param>
        /// <param name="ct">Cancellation token for the request</param>
        public async ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
                    async ct => await _model.LoadModelAsync(constraints, ct),
                    ct);

        /// <summary>
        /// Load the model synchronously with empty constraints.
        /// Calling <see cref="LoadModelAsync(CancellationToken)"/> after a load with constraints
        /// has already applied will have no effect
        /// </summary>
        /// <param name="ct">Cancellation token for the request</param>
        public async ValueTask LoadModelAsync(CancellationToken ct)
            => await this.LoadModelAsync(ConstraintSpec.Empty(), ct);

        /// <summary>
        /// Checks if the model has been loaded correctly 
        /// </summary>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>Whether the model has been loaded</returns>

        public async ValueTask<bool> IsLoadedAsync(CancellationToken ct)
            => await this.IsLoadedAsync(ConstraintSpec.Empty(), ct);

        /// <summary>
        /// Checks if the model has been loaded correctly 
        /// </summary>
        /// <param name="constraints">User have provided constraints to the model</param>
        /// <param name="ct">Cancellation token for the request</param>
        /// <returns>Whether the model has been loaded</returns>

        public async ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
                async ValueTask<bool> (ct) => await _model.IsLoadedAsync(constraints, ct),
                ct);

        /// <summary>
        /// Gets the supported constraint by plugin Id asynchronously.
        /// </summary>
        /// <param name="pluginId">The plugin id.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>Constraint Id's that the plugin supports</returns>
        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
               async ValueTask<IReadOnlyList<ConstraintId>> (ct) => await _model.GetSupportedConstraintsByPluginIdAsync(pluginId, ct),
               ct);

        /// <summary>
        /// Gets the constraint values by plugin Id asynchronously.
        /// </summary>
        /// <param name="pluginId">The plugin id.</param>
        /// <param name="id">The constraint Id</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>The value of the constraint for the plugin</returns>
        public async ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId, ConstraintId id, CancellationToken ct)
            => await this.InvokeWithCancellationAsync(
               async ValueTask<IConstraintValue> (ct) => await _model.GetConstraintValueByPluginIdAsync(pluginId, id, ct),
               ct);

        /// <summary>
        /// Invokes the function until it completes or until the cancellation token is signaled by either passed in token or by framework plugin
        /// </summary>
        /// <typeparam name="T">The return type of the function.</typeparam>
        /// <param name="func">The function to run.</param>
        /// <param name="originalCt">The original cancellation token to pass to the function.</param>
        /// <returns>The return value of the function.</returns>
        private async System.Threading.Tasks.Task<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, System.Threading.Tasks.Task<T>> func, CancellationToken originalCt)
        {
            // Fails fast on an already cancelled token without subscribing to condition changes.
            originalCt.ThrowIfCancellationRequested();
            var condition = _condition;
            if (condition == null)
            {
                return await func(originalCt);
            }
            // A private source lets the condition handler cancel only this call; the linked token
            // trips when either the caller or the condition cancels.
            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            // The handler drops the returned task, so a failing condition check is only logged
            // inside CancelJobAsync and never reaches the caller.
            EventHandler handler = (s, e) => CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            // Subscribing before starting the call means a condition change during the run can
            // cancel it.
            condition.PluginConditionChangeHandler += handler;
            try
            {
                return await func(ctLink.Token);
            }
            finally
            {
                // Unsubscribing in finally comes before the sources are disposed at scope end, so
                // a late condition event cannot cancel a disposed source.
                condition.PluginConditionChangeHandler -= handler;
            }
        }

        /// <summary>
        /// Same scheme as the Task overload, for ValueTask-returning calls.
        /// </summary>
        private async ValueTask<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, ValueTask<T>> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            var condition = _condition;
            if (condition == null)
            {
                return await func(originalCt);
            }
            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            EventHandler handler = (s, e) => CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            condition.PluginConditionChangeHandler += handler;
            try
            {
                return await func(ctLink.Token);
            }
            finally
            {
                condition.PluginConditionChangeHandler -= handler;
            }
        }

        /// <summary>
        /// Same scheme for calls with no result.
        /// </summary>
        private async ValueTask InvokeWithCancellationAsync(Func<CancellationToken, ValueTask> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            var condition = _condition;
            if (condition == null)
            {
                await func(originalCt);
                return;
            }
            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            EventHandler handler = (s, e) => CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            condition.PluginConditionChangeHandler += handler;
            try
            {
                await func(ctLink.Token);
                return;
            }
            finally
            {
                condition.PluginConditionChangeHandler -= handler;
            }
        }

        /// <summary>
        /// Cancels the job if the condition has changed. 
        /// This implements the test in <see cref="PluginUnavailableCondition"/> that should not
        /// be publicly available.
        /// </summary>
        /// <param name="condition">The condition to check</param>
        /// <param name="cts">The cancellation token source to cancel</param>
        /// <returns>A task that completes when the check is finished</returns>
        private async System.Threading.Tasks.Task CancelJobAsync(IFrameworkPluginConditionNotification? condition, CancellationTokenSource cts)
        {
            if (condition == null)
            {
                return;
            }

            try
            {
                // Any condition other than unavailable leaves the call running; only an
                // unavailable plugin cancels it.
                if (await condition.CurrentConditionAsync() is not PluginUnavailableCondition)
                {
                    return;
                }
                // signaling a cancel on the job
                await cts.CancelAsync();
            }
            catch (Exception e)
            {
                // Errors are swallowed because this runs from an event handler whose task nobody
                // awaits.
                _log?.Warning($"An error occurred while checking remote condition: {e}");
            }
        }
    }
}
