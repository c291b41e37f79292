/*
 * Exposes a remote IModel through a runtime-generated DispatchProxy that implements a
 * caller-chosen IStreamModel<TInput, TOutput> interface. Build the proxy with CreateAsync, which
 * fetches the model descriptor once and stores an Implementation; any call routed to a handler
 * throws InvalidOperationException while that field is null. Invoke routes each intercepted call
 * by the method's declaring type to a handler. The handler unpacks the boxed argument array by
 * method name and argument count, then forwards to Implementation. Implementation converts inputs
 * and callbacks to the remote shapes and runs each remote call under a token that is also
 * cancelled when the plugin condition notifier reports an unavailable plugin.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using System.Reflection;
using DaldeLix.Common;
using Torritix.UnifiedAgent.RemotePlugin.Common.PluginConditions;

namespace Torritix.ModelManagement.Framework.Middleware;

public partial class StreamModelProxy<TInput, TOutput> : DispatchProxy
where TInput : class, IInput
where TOutput : class, IOutput
{
    /// <summary>
    /// DispatchProxy.Create runs the parameterless constructor, so this field is set afterwards,
    /// only by CreateAsync. Each handler copies it into a local before using it.
    /// </summary>
    private Implementation? _implementation;

    /// <summary>
    /// Cancellation is checked once before the proxy is built, and the token is then passed to
    /// GetModelDescriptorAsync. The descriptor fetched here is cached, so later ModelDescriptor
    /// reads make no remote call. If the fetch throws, no proxy is returned.
    /// </summary>
    public static async Task<T> CreateAsync<T>(IModel model, IFrameworkPluginConditionNotification? condition, ILog? log, CancellationToken ct)
        where T : class, IStreamModel<TInput, TOutput>
    {
        ct.ThrowIfCancellationRequested();
        // The generated proxy type derives from StreamModelProxy<TInput, TOutput>, so the cast is
        // expected to succeed; the throw guards a null result.
        var proxy = (DispatchProxy.Create<T, StreamModelProxy<TInput, TOutput>>() as StreamModelProxy<TInput, TOutput>) ??
                    throw new InvalidOperationException($"Unable to generate a proxy for T");
        proxy._implementation = new Implementation(model,
            await model.GetModelDescriptorAsync(ct),
            condition,
            log);

        // The same object is returned as T, which DispatchProxy generated the type to implement.
        return proxy as T;
    }

    /// <summary>
    /// Matching uses exact equality on DeclaringType. Only members declared directly on
    /// IStreamModel&lt;TInput, TOutput&gt;, IDisposable or IModelInterface reach a handler. A
    /// member declared on T itself or on any other interface reaches the final throw.
    /// </summary>
    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        ArgumentNullException.ThrowIfNull(targetMethod, nameof(targetMethod));

        var declaringType = targetMethod.DeclaringType;
        if (declaringType == typeof(IStreamModel<TInput, TOutput>))
        {
            return HandleStreamModel(targetMethod, args);
        }
        if (declaringType == typeof(IDisposable))
        {
            return HandleDisposable(targetMethod);
        }
        if (declaringType == typeof(IModelInterface))
        {
            return HandleModelInterface(targetMethod, args);
        }

        throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported");
    }

    /// <summary>
    /// The four-argument StreamAsync carries no ConstraintSpec, so null stands in for it; the
    /// five-argument form has it at index 2. The callback stays typed as object here, and its
    /// delegate type is resolved in the local StreamAsync. Reading the ModelDescriptor property
    /// returns the descriptor cached at creation.
    /// </summary>
    private object? HandleStreamModel(MethodInfo targetMethod, object?[]? args)
    {
        var streamImplementation = _implementation;
        if (streamImplementation is null)
        {
            throw new InvalidOperationException($"The proxy is in an invalid state");
        }

        // Each "as" unboxes a value, so a missing or mistyped token or input becomes null here.
        // The local function then rejects it rather than the switch.
        return targetMethod.Name switch
        {
            nameof(IStreamModel<TInput, TOutput>.StreamAsync) when args is { Length: 4 } =>
                StreamAsync(args[0] as TInput, args[1], null, args[2] as string,
                    args[3] as CancellationToken?),
            nameof(IStreamModel<TInput, TOutput>.StreamAsync) when args is { Length: 5 } =>
                StreamAsync(args[0] as TInput, args[1], args[2] as ConstraintSpec, args[3] as string,
                    args[4] as CancellationToken?),
            "get_ModelDescriptor" =>
                streamImplementation.ModelDescriptor,
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };

        // Because this local function is async, its ArgumentNullExceptions surface as a faulted
        // Task returned from Invoke, not as a synchronous throw.
        async Task StreamAsync(TInput? inputs, object? callback, ConstraintSpec? constraints, string? traceId, CancellationToken? ct)
        {
            ArgumentNullException.ThrowIfNull(inputs, nameof(inputs));
            ArgumentNullException.ThrowIfNull(callback, nameof(callback));
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            // Picks the Implementation overload from the callback's runtime delegate type (Action
            // or Func returning Task) and from whether constraints were given. When constraints
            // are null, Implementation substitutes ConstraintSpec.Empty(). Any other delegate type
            // throws.
            var streamTask = callback switch
            {
                Action<StreamResult<TOutput>> action when constraints is null =>
                    streamImplementation.StreamAsync(inputs, action, traceId, ct.Value),
                Action<StreamResult<TOutput>> action =>
                    streamImplementation.StreamAsync(inputs, action, constraints, traceId, ct.Value),
                Func<StreamResult<TOutput>, Task> func when constraints is null =>
                    streamImplementation.StreamAsync(inputs, func, traceId, ct.Value),
                Func<StreamResult<TOutput>, Task> func =>
                    streamImplementation.StreamAsync(inputs, func, constraints, traceId, ct.Value),
                _ => throw new InvalidOperationException($"Cannot handle callback type {callback.GetType().FullName}")
            };

            await streamTask;
        }
    }
    
    /// <summary>
    /// Dispatches IModelInterface members by name. For LoadModelAsync and IsLoadedAsync, the
    /// one-argument form carries only a token and maps to a null ConstraintSpec. Any name not
    /// listed reaches the throw. Each branch returns a ValueTask boxed as object.
    /// </summary>
    private object HandleModelInterface(MethodInfo targetMethod, object?[]? args)
    {
        var modelImplementation = _implementation;
        if (modelImplementation is null)
        {
            throw new InvalidOperationException($"The proxy is in an invalid state");
        }

        // A ConstraintId or token that fails to unbox becomes null. The local functions reject it
        // with ArgumentNullException inside the returned ValueTask.
        return targetMethod.Name switch
        {
            nameof(IModel.GetSupportedConstraintsAsync) =>
                GetSupportedConstraintsAsync(args?[0] as CancellationToken?),
            nameof(IModel.GetConstraintValuesAsync) =>
                GetConstraintValuesAsync(args?[0] as ConstraintId?, args?[1] as CancellationToken?),
            nameof(IModel.LoadModelAsync) when args is { Length: 2 } =>
                LoadModelAsync(args[0] as ConstraintSpec, args[1] as CancellationToken?),
            nameof(IModel.LoadModelAsync) when args is { Length: 1 } =>
                LoadModelAsync(null, args?[0] as CancellationToken?),
            nameof(IModel.IsLoadedAsync) when args is { Length: 1 } =>
                IsLoadedAsync(null, args?[0] as CancellationToken?),
            nameof(IModel.IsLoadedAsync) when args is { Length: 2 } =>
                IsLoadedAsync(args?[0] as ConstraintSpec, args?[1] as CancellationToken?),
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };

        async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return await modelImplementation.GetSupportedConstraintsAsync(ct.Value);
        }

        async ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId? id, CancellationToken? ct)
        {
            if (id is null)
            {
                throw new ArgumentNullException(nameof(id));
            }
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return await modelImplementation.GetConstraintValuesAsync(id.Value, ct.Value);
        }

        // A null spec routes to the token-only overload, which loads with ConstraintSpec.Empty().
        // So a one-argument call and a two-argument call with a null spec behave the same.
        async ValueTask LoadModelAsync(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            var loadTask = constraintSpec is null
                ? modelImplementation.LoadModelAsync(ct.Value)
                : modelImplementation.LoadModelAsync(constraintSpec, ct.Value);
            await loadTask;
        }

        // The null-spec handling is the same as for LoadModelAsync: a null spec checks against
        // ConstraintSpec.Empty().
        async ValueTask<bool> IsLoadedAsync(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct is null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            var isLoadedTask = constraintSpec is null
                ? modelImplementation.IsLoadedAsync(ct.Value)
                : modelImplementation.IsLoadedAsync(constraintSpec, ct.Value);
            return await isLoadedTask;
        }
    }

    /// <summary>
    /// Only Dispose is handled. It disposes the Implementation, which in turn disposes the wrapped
    /// remote IModel.
    /// </summary>
    private object? HandleDisposable(MethodInfo targetMethod)
    {
        var disposableImplementation = _implementation;
        if (disposableImplementation is null)
        {
            throw new InvalidOperationException($"The proxy is in an invalid state");
        }
    
        return (targetMethod.Name) switch
        {
            nameof(IDisposable.Dispose) => DisposeImplementation(),
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };

        // Dispose is void, but Invoke must return an object, so null is the result.
        object? DisposeImplementation()
        {
            disposableImplementation.Dispose();
            return null;
        }
    }

    private partial class Implementation : IStreamModel<TInput, TOutput>, IModelInterface
    {
        /// <summary>
        /// Receives only the warnings logged when checking the plugin condition fails; a null log
        /// drops them.
        /// </summary>
        private readonly ILog? _log;
        /// <summary>
        /// When null, calls run under the caller's token alone, with no condition-based
        /// cancellation.
        /// </summary>
        private readonly IFrameworkPluginConditionNotification? _condition;
        private readonly IModel _model;

        /// <summary>
        /// Set once from the descriptor that CreateAsync fetched.
        /// </summary>
        public ModelDescriptor ModelDescriptor { get; private init; }

        public Implementation(IModel model, ModelDescriptor descriptor, IFrameworkPluginConditionNotification? condition, ILog? log)
        {
            _model = model;
            ModelDescriptor = descriptor;
            _condition = condition;
            _log = log;
        }

        /// <summary>
        /// The overloads without a ConstraintSpec forward with ConstraintSpec.Empty().
        /// </summary>
        public async Task StreamAsync(TInput inputs, Action<StreamResult<TOutput>> callback, string? traceId, CancellationToken ct)
        {
            await StreamAsync(inputs, callback, ConstraintSpec.Empty(), traceId, ct);
        }

        public async Task StreamAsync(TInput inputs, Func<StreamResult<TOutput>, Task> callback, string? traceId, CancellationToken ct)
        {
            await StreamAsync(inputs, callback, ConstraintSpec.Empty(), traceId, ct);
        }

        /// <summary>
        /// Wraps the callback in an AsyncActionObserver passed as the remote observer, and converts
        /// inputs with ModelInput.FromInput. The task completes when the remote StreamAsync
        /// returns. Inside the lambda, ct is the token supplied by InvokeWithCancellationAsync,
        /// which may be the linked token rather than this method's parameter.
        /// </summary>
        public async Task StreamAsync(TInput inputs, Action<StreamResult<TOutput>> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async Task (ct) =>
            {
                var observer = new AsyncActionObserver<TOutput>(callback);
                await _model.StreamAsync(ModelInput.FromInput<TInput>(inputs), observer, constraints, traceId, ct);
            }, ct);
        }

        /// <summary>
        /// Same as the Action overload, but the callback returns a Task.
        /// </summary>
        public async Task StreamAsync(TInput inputs, Func<StreamResult<TOutput>, Task> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async Task (ct) =>
            {
                var observer = new AsyncActionObserver<TOutput>(callback);
                await _model.StreamAsync(ModelInput.FromInput<TInput>(inputs), observer, constraints, traceId, ct);
            }, ct);
        }

        /// <summary>
        /// This and the following forwarding methods each wrap one remote call in
        /// InvokeWithCancellationAsync, so a plugin becoming unavailable can cancel them.
        /// </summary>
        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<ConstraintId>> (ct) =>
            {
                return await _model.GetSupportedConstraintsAsync(ct);
            }, ct);
        }

        public async ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId id, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<IConstraintValue>> (ct) =>
            {
                return await _model.GetConstraintValuesAsync(id, ct);
            }, ct);
        }

        /// <summary>
        /// The null-conditional only matters if a null model reached the constructor, which does
        /// not check it.
        /// </summary>
        public void Dispose()
        {
            _model?.Dispose();
        }

        public async ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async ValueTask (ct) =>
            {
                await _model.LoadModelAsync(constraints, ct);
            }, ct);
        }

        
        /// <summary>
        /// Token-only overload; it loads with ConstraintSpec.Empty().
        /// </summary>
        public async ValueTask LoadModelAsync(CancellationToken ct)
        {
            await LoadModelAsync(ConstraintSpec.Empty(), ct);
        }

        
        /// <summary>
        /// Token-only overload; it checks against ConstraintSpec.Empty().
        /// </summary>
        public async ValueTask<bool> IsLoadedAsync(CancellationToken ct)
        {
            return await IsLoadedAsync(ConstraintSpec.Empty(), ct);
        }

        
        public async ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<bool> (ct) =>
            {
                return await _model.IsLoadedAsync(constraints, ct);
            }, ct);
        }

        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<ConstraintId>> (ct) =>
            {
                return await _model.GetSupportedConstraintsByPluginIdAsync(pluginId, ct);
            }, ct);
        }

        public async ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId, ConstraintId id, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IConstraintValue> (ct) =>
            {
                return await _model.GetConstraintValueByPluginIdAsync(pluginId, id, ct);
            }, ct);
        }
        
        /// <summary>
        /// Runs func under a token that is cancelled by the caller or when the plugin condition
        /// becomes unavailable. If the caller has already cancelled, it throws
        /// OperationCanceledException before doing any work. With no notifier, the caller's token
        /// is passed through unchanged. Otherwise a private source is linked with the caller's
        /// token, and a handler is subscribed only for the call's duration. The finally block
        /// unsubscribes the handler before the using declarations dispose cts and ctLink.
        /// </summary>
        private async Task<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, Task<T>> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            
            var condition = _condition;
            if (condition is null) return await func(originalCt);

            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            // The handler does not await CancelJobAsync, and its try/catch keeps failures from
            // escaping. It checks the event's sender rather than the captured condition; a sender
            // of another type becomes null and the check is skipped.
            EventHandler eventHandler = (s, e) =>
            {
                CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            };

            condition.PluginConditionChangeHandler += eventHandler;
            try
            {
                return await func(ctLink.Token);
            }
            finally
            {
                condition.PluginConditionChangeHandler -= eventHandler;
            }
        }

        /// <summary>
        /// Same scheme as the Task&lt;T&gt; overload, for a func with no result.
        /// </summary>
        private async Task InvokeWithCancellationAsync(Func<CancellationToken, Task> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            
            var condition = _condition;
            if (condition is null)
            {
                await func(originalCt);
                return;
            }

            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            EventHandler eventHandler = (s, e) =>
            {
                CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            };

            condition.PluginConditionChangeHandler += eventHandler;
            try
            {
                await func(ctLink.Token);
                return;
            }
            finally
            {
                condition.PluginConditionChangeHandler -= eventHandler;
            }
        }
        /// <summary>
        /// Same scheme again, for funcs returning ValueTask&lt;T&gt;. Having overloads for both
        /// Task and ValueTask lets each forwarding lambda keep its natural return type.
        /// </summary>
        private async ValueTask<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, ValueTask<T>> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            
            var condition = _condition;
            if (condition is null) return await func(originalCt);

            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            EventHandler eventHandler = (s, e) =>
            {
                CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            };

            condition.PluginConditionChangeHandler += eventHandler;
            try
            {
                return await func(ctLink.Token);
            }
            finally
            {
                condition.PluginConditionChangeHandler -= eventHandler;
            }
        }


        /// <summary>
        /// Same scheme for funcs returning a non-generic ValueTask.
        /// </summary>
        private async ValueTask InvokeWithCancellationAsync(Func<CancellationToken, ValueTask> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();
            
            var condition = _condition;
            if (condition is null)
            {
                await func(originalCt);
                return;
            }

            using var cts = new CancellationTokenSource();
            using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);
            EventHandler eventHandler = (s, e) =>
            {
                CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
            };

            condition.PluginConditionChangeHandler += eventHandler;
            try
            {
                await func(ctLink.Token);
                return;
            }
            finally
            {
                condition.PluginConditionChangeHandler -= eventHandler;
            }
        }
        
        /// <summary>
        /// Queries the current condition afresh and cancels only if it is a
        /// PluginUnavailableCondition or a subtype of it. For example, a change to any running
        /// condition returns early and the remote call continues. A change to unavailable cancels
        /// cts, and through the linked token it cancels the remote call. No caller awaits this
        /// task, so errors from the query or the cancel are logged as warnings and not rethrown.
        /// </summary>
        private async Task CancelJobAsync(IFrameworkPluginConditionNotification? condition, CancellationTokenSource cts)
        {
            if (condition is null) return;
    
            try
            {
                var currentCondition = await condition.CurrentConditionAsync();
                if (currentCondition is not PluginUnavailableCondition)
                {
                    return;
                }

                // Cancelling cts also cancels ctLink.Token, the token passed to the in-flight
                // remote call.
                await cts.CancelAsync();
            }
            catch (Exception ex)
            {
                _log?.Warning($"An error occurred while checking remote condition: {ex}");
            }
        }
    }
}
