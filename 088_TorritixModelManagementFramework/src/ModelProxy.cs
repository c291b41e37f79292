/*
 * Builds, at runtime, one object that serves both the run and the stream model interfaces on top
 * of an IModel, and forwards each call to it. CreateAsync makes the proxy, reads the model's
 * descriptor once and stores an Implementation in the proxy. Invoke then sorts each intercepted
 * call by the interface that declares it. The matching handler unpacks the untyped argument array
 * by method name and argument count and calls the Implementation. The Implementation converts
 * typed inputs and outputs and runs each run, stream, load and constraint call under a token that
 * is also cancelled when the plugin condition turns to PluginUnavailableCondition.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Torritix.UnifiedAgent.RemotePlugin.Common.PluginConditions;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// Implements IRunModel and IStreamModel dynamically.
/// </summary>
/// <typeparam name="TRunInput">RunModel Input</typeparam>
/// <typeparam name="TRunOutput">RunModel Output</typeparam>
/// <typeparam name="TStreamInput">StreamModel Input</typeparam>
/// <typeparam name="TStreamOutput">StreamModel Output</typeparam>
public partial class ModelProxy<TRunInput, TRunOutput, TStreamInput, TStreamOutput> : DispatchProxy
    where TRunInput : class, IInput
    where TRunOutput : class, IOutput
    where TStreamInput : class, IInput
    where TStreamOutput : class, IOutput
{
    /// <summary>
    /// Set only by CreateAsync after the proxy is generated; while it is null, every handler throws
    /// InvalidOperationException instead of forwarding the call.
    /// </summary>
    private Implementation? _implementation;

    /// <summary>
    /// T must implement both IRunModel and IStreamModel with this proxy's type arguments, so that
    /// every call on it reaches Invoke. The returned object is usable only once the descriptor
    /// fetch has finished and the Implementation has been stored.
    /// </summary>
    public static async Task<T> CreateAsync<T>(
        IModel model,
        IFrameworkPluginConditionNotification condition,
        ILog log,
        CancellationToken ct)
        where T : class, IRunModel<TRunInput, TRunOutput>, IStreamModel<TStreamInput, TStreamOutput>
    {
        // Fails before any proxy type is generated or the model is called.
        ct.ThrowIfCancellationRequested();

        // Create returns a T, so the result is cast back to the concrete proxy type to reach the
        // private field below.
        var proxy = Create<T, ModelProxy<TRunInput, TRunOutput, TStreamInput, TStreamOutput>>()
            as ModelProxy<TRunInput, TRunOutput, TStreamInput, TStreamOutput>
            ?? throw new InvalidOperationException("Unable to generate a proxy for T");

        // Fetched once here and cached in the Implementation; later get_ModelDescriptor calls
        // return this value without asking the model again.
        var descriptor = await model.GetModelDescriptorAsync(ct);

        // If the descriptor fetch throws, this line is never reached and no proxy escapes
        // half-initialised.
        proxy._implementation = new Implementation(model, descriptor, condition, log);

        return proxy as T;
    }

    /// <summary>
    /// Each intercepted interface call arrives here as a MethodInfo plus a boxed argument array.
    /// The value returned here, such as a boxed Task, ValueTask or descriptor, is what the caller
    /// receives.
    /// </summary>
    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        ArgumentNullException.ThrowIfNull(targetMethod);
        var modelType = targetMethod.DeclaringType;
        // Exact type equality on the closed generic interface, so only methods declared directly
        // on one of these four interfaces are routed; anything else falls through to the throw
        // below.
        if (modelType == typeof(IRunModel<TRunInput, TRunOutput>))
        {
            return HandleRunModel(targetMethod, args);
        }
        else if (modelType == typeof(IStreamModel<TStreamInput, TStreamOutput>))
        {
            return HandleStreamModel(targetMethod, args);
        }
        else if (modelType == typeof(IDisposable))
        {
            return HandleDisposable(targetMethod);
        }
        else if (modelType == typeof(IModelInterface))
        {
            return HandleModelInterface(targetMethod, args);
        }

        throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported");
    }

    [SuppressMessage("Style", "IDE0064:Make readonly fields writable", Justification = "Field cannot be declared readonly because it is accessed in a local function")]
    private object? HandleRunModel(MethodInfo? targetMethod, object?[]? args)
    {
        // The field is copied into a local so the Run local function captures a value already
        // checked for null.
        var runImplementation = _implementation;
        if (runImplementation == null)
        {
            throw new InvalidOperationException("The proxy is in an invalid state");
        }

        // The arguments come from an object array through "as" casts, so a missing or wrongly
        // typed argument arrives here as null and is reported as ArgumentNullException. Because
        // the function is async, these exceptions end up in the returned task rather than being
        // thrown from Invoke.
        async Task<TRunOutput> Run(TRunInput inputs, ConstraintSpec? constraints, string? traceId, CancellationToken? ct)
        {
            ArgumentNullException.ThrowIfNull(inputs);
            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            // With no constraints the overload without them is used, and it substitutes
            // ConstraintSpec.Empty().
            if (constraints == null)
            {
                return await runImplementation.RunAsync(inputs, traceId, ct.Value);
            }
            else
            {
                return await runImplementation.RunAsync(inputs, constraints, traceId, ct.Value);
            }
        }

        // The overload is picked by argument count. For example, RunAsync(input, "t1", ct) gives 3
        // arguments and no constraints. RunAsync(input, spec, "t1", ct) gives 4, with the
        // constraints at index 1 and the trace id and token shifted one place right.
        return targetMethod?.Name switch
        {
            nameof(IRunModel<TRunInput, TRunOutput>.RunAsync) when args is { Length: 3 } =>
                Run(args[0] as TRunInput,
                    null,
                    args[1] as string,
                    args[2] as CancellationToken?),
            nameof(IRunModel<TRunInput, TRunOutput>.RunAsync) when args is { Length: 4 } =>
                Run(args[0] as TRunInput,
                    args[1] as ConstraintSpec,
                    args[2] as string,
                    args[3] as CancellationToken?),
            "get_ModelDescriptor" =>
                runImplementation.ModelDescriptor,
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };
    }

    [SuppressMessage("Style", "IDE0064:Make readonly fields writable", Justification = "Field cannot be declared readonly because it is accessed in a local function")]
    private object? HandleStreamModel(MethodInfo? targetMethod, object?[]? args)
    {
        // The local copy lets the Stream local function capture an already checked reference.
        var streamImplementation = _implementation;
        if (streamImplementation == null)
        {
            throw new InvalidOperationException("The proxy is in an invalid state");
        }

        // The callback is typed as object because the interface accepts either a synchronous
        // Action or an asynchronous Func; the switch below decides which.
        async Task Stream(TStreamInput inputs, object? callback, ConstraintSpec? constraints, string? traceId, CancellationToken? ct)
        {
            ArgumentNullException.ThrowIfNull(inputs);
            ArgumentNullException.ThrowIfNull(callback);
            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            // Four cases come from callback kind times constraints present or absent. Any other
            // delegate type, even one with a compatible signature, throws
            // InvalidOperationException.
            Task task = callback switch
            {
                Action<StreamResult<TStreamOutput>> a when constraints == null =>
                    streamImplementation.StreamAsync(inputs, a, traceId, ct.Value),
                Action<StreamResult<TStreamOutput>> a =>
                    streamImplementation.StreamAsync(inputs, a, constraints, traceId, ct.Value),
                Func<StreamResult<TStreamOutput>, Task> f when constraints == null =>
                    streamImplementation.StreamAsync(inputs, f, traceId, ct.Value),
                Func<StreamResult<TStreamOutput>, Task> f =>
                    streamImplementation.StreamAsync(inputs, f, constraints, traceId, ct.Value),
                _ => throw new InvalidOperationException($"Cannot handle callback type {callback.GetType().FullName}")
            };

            await task;
        }

        // StreamAsync(input, callback, "t1", ct) gives 4 arguments and no constraints. The
        // 5-argument form puts the ConstraintSpec at index 2, so the trace id and token move to
        // indexes 3 and 4.
        return targetMethod?.Name switch
        {
            nameof(IStreamModel<TStreamInput, TStreamOutput>.StreamAsync)
                when args is { Length: 4 } =>
                Stream(args[0] as TStreamInput, args[1], null, args[2] as string, args[3] as CancellationToken?),
            nameof(IStreamModel<TStreamInput, TStreamOutput>.StreamAsync)
                when args is { Length: 5 } =>
                Stream(args[0] as TStreamInput, args[1], args[2] as ConstraintSpec, args[3] as string, args[4] as CancellationToken?),
            "get_ModelDescriptor" =>
                streamImplementation.ModelDescriptor,
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };
    }

    [SuppressMessage("Style", "IDE0064:Make readonly fields writable", Justification = "Field cannot be declared readonly because it is accessed in a local function")]
    private object? HandleModelInterface(MethodInfo? targetMethod, object?[]? args)
    {
        // Captured by the four local functions below, each of which unwraps nullable arguments and
        // forwards them to the Implementation.
        var modelImplementation = _implementation;
        if (modelImplementation == null)
        {
            throw new InvalidOperationException("The proxy is in an invalid state");
        }

        // The token is unboxed through CancellationToken? so that a missing or wrongly typed
        // argument becomes null and is rejected here.
        async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraints(CancellationToken? ct)
        {
            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return await modelImplementation.GetSupportedConstraintsAsync(ct.Value);
        }

        // ConstraintId is a value type here, cast through ConstraintId? so that a wrong argument
        // type turns into null and is rejected instead of throwing InvalidCastException.
        async ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValues(ConstraintId? id, CancellationToken? ct)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return await modelImplementation.GetConstraintValuesAsync(id.Value, ct.Value);
        }

        // The result is a ValueTask, so the proxy returns it boxed as object, matching a
        // ValueTask-returning interface method.
        async ValueTask LoadModel(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            // With no spec, the Implementation overload that substitutes ConstraintSpec.Empty() is
            // used.
            if (constraintSpec == null)
            {
                await modelImplementation.LoadModelAsync(ct.Value);
            }
            else
            {
                await modelImplementation.LoadModelAsync(constraintSpec, ct.Value);
            }
        }

        // Picks the overload the same way as LoadModel: a null spec means the overload without
        // constraints, which uses ConstraintSpec.Empty().
        async ValueTask<bool> IsLoaded(ConstraintSpec? constraintSpec, CancellationToken? ct)
        {
            if (ct == null)
            {
                throw new ArgumentNullException(nameof(ct));
            }

            return constraintSpec == null
                ? await modelImplementation.IsLoadedAsync(ct.Value)
                : await modelImplementation.IsLoadedAsync(constraintSpec, ct.Value);
        }

        // LoadModelAsync and IsLoadedAsync are split by argument count. One argument means the
        // token only; two means a ConstraintSpec followed by the token.
        return targetMethod?.Name switch
        {
            nameof(IModelInterface.GetSupportedConstraintsAsync) =>
                GetSupportedConstraints(args?.FirstOrDefault() as CancellationToken?),
            nameof(IModelInterface.GetConstraintValuesAsync) =>
                GetConstraintValues(args?.FirstOrDefault() as ConstraintId?, args?[1] as CancellationToken?),
            nameof(IModelInterface.LoadModelAsync) when args is { Length: 1 } =>
                LoadModel(null, args?.FirstOrDefault() as CancellationToken?),
            nameof(IModelInterface.LoadModelAsync) when args is { Length: 2 } =>
                LoadModel(args[0] as ConstraintSpec, args[1] as CancellationToken?),
            nameof(IModelInterface.IsLoadedAsync) when args is { Length: 1 } =>
                IsLoaded(null, args?.FirstOrDefault() as CancellationToken?),
            nameof(IModelInterface.IsLoadedAsync) when args is { Length: 2 } =>
                IsLoaded(args?[0] as ConstraintSpec, args?[1] as CancellationToken?),
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };
    }

    [SuppressMessage("Style", "IDE0064:Make readonly fields writable", Justification = "Field cannot be declared readonly because it is accessed in a local function")]
    private object? HandleDisposable(MethodInfo? targetMethod)
    {
        // Checked before dispatch, so Dispose on an uninitialised proxy throws rather than
        // silently doing nothing.
        var disposableImplementation = _implementation;
        if (disposableImplementation == null)
        {
            throw new InvalidOperationException("The proxy is in an invalid state");
        }

        return targetMethod?.Name switch
        {
            nameof(IDisposable.Dispose) => Dispose(),
            _ => throw new InvalidOperationException($"The method {targetMethod?.Name} is not supported")
        };

        // Returns null because Dispose is void and Invoke must still return an object.
        object? Dispose()
        {
            disposableImplementation.Dispose();
            return null;
        }
    }

    private partial class Implementation : IRunModel<TRunInput, TRunOutput>, IModelInterface, IDisposable, IStreamModel<TStreamInput, TStreamOutput>
    {
        /// <summary>
        /// Receives the warning from CancelJobAsync when checking the condition fails.
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// When null, the cancellation helpers skip condition tracking and pass the caller's token
        /// straight to the model.
        /// </summary>
        private readonly IFrameworkPluginConditionNotification? _condition;

        /// <summary>
        /// All calls go to this model; Dispose disposes it.
        /// </summary>
        private readonly IModel _model;

        /// <summary>
        /// Holds the descriptor read in CreateAsync; nothing in this class refreshes it.
        /// </summary>
        public ModelDescriptor ModelDescriptor { get; private init; }

        public Implementation(IModel model, ModelDescriptor descriptor, IFrameworkPluginConditionNotification? condition, ILog log)
        {
            _model = model;
            ModelDescriptor = descriptor;
            _condition = condition;
            _log = log;
        }

        /// <summary>
        /// The overloads without constraints forward with ConstraintSpec.Empty(), so the model
        /// always receives a non-null spec.
        /// </summary>
        public async Task StreamAsync(TStreamInput inputs, Action<StreamResult<TStreamOutput>> callback, string? traceId, CancellationToken ct)
        {
            await StreamAsync(inputs, callback, ConstraintSpec.Empty(), traceId, ct);
        }

        public async Task StreamAsync(TStreamInput inputs, Func<StreamResult<TStreamOutput>, Task> callback, string? traceId, CancellationToken ct)
        {
            await StreamAsync(inputs, callback, ConstraintSpec.Empty(), traceId, ct);
        }

        public async Task StreamAsync(TStreamInput inputs, Action<StreamResult<TStreamOutput>> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async Task (cancelToken) =>
            {
                // Wraps the caller's callback so the model can push StreamResult values to it.
                var observer = new AsyncActionObserver<TStreamOutput>(callback);
                // The typed input is converted to ModelInput on entry; the cancelToken may be the
                // linked token rather than the caller's.
                await _model.StreamAsync(ModelInput.FromInput(inputs), observer, constraints, traceId, cancelToken);
                return;
            }, ct);
        }

        public async Task StreamAsync(TStreamInput inputs, Func<StreamResult<TStreamOutput>, Task> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async Task (cancelToken) =>
            {
                var observer = new AsyncActionObserver<TStreamOutput>(callback);
                await _model.StreamAsync(ModelInput.FromInput(inputs), observer, constraints, traceId, cancelToken);
                return;
            }, ct);
        }

        /// <summary>
        /// Wraps its work and then calls the constrained overload, which wraps again. The inner
        /// call therefore subscribes to the condition a second time and links a second source to
        /// this token, and either level can cancel it.
        /// </summary>
        public async Task<TRunOutput> RunAsync(TRunInput inputs, string? traceId, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync<TRunOutput>(async Task<TRunOutput> (cancelToken) =>
            {
                return await RunAsync(inputs, ConstraintSpec.Empty(), traceId, cancelToken);
            }, ct);
        }
        public async Task<TRunOutput> RunAsync(TRunInput inputs, ConstraintSpec constraints, string? traceId, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync<TRunOutput>(async Task<TRunOutput> (cancelToken) =>
            {
                var results = await _model.RunAsync(ModelInput.FromInput(inputs), constraints, traceId, cancelToken);
                // Raw model results are converted to the caller's output type only after the model
                // call completes.
                return results.ToOutput<TRunOutput>();
            }, ct);
        }

        public void Dispose()
        {
            _model?.Dispose();
        }

        /// <summary>
        /// Each constraint query below follows the same pattern: wrap in the cancellation helper,
        /// pass the possibly linked token to the model and return its result unchanged.
        /// </summary>
        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<ConstraintId>> (cancelToken) =>
            {
                return await _model.GetSupportedConstraintsAsync(cancelToken);
            }, ct);
        }

        public async ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId id, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<IConstraintValue>> (cancelToken) =>
            {
                return await _model.GetConstraintValuesAsync(id, cancelToken);
            }, ct);
        }

        /// <summary>
        /// Forwards the spec as given; the overload without a spec below supplies
        /// ConstraintSpec.Empty().
        /// </summary>
        public async ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct)
        {
            await InvokeWithCancellationAsync(async ValueTask (cancelToken) =>
            {
                await _model.LoadModelAsync(constraints, cancelToken);
                return;
            }, ct);
        }

        public async ValueTask LoadModelAsync(CancellationToken ct)
        {
            await LoadModelAsync(ConstraintSpec.Empty(), ct);
        }
        public async ValueTask<bool> IsLoadedAsync(CancellationToken ct)
        {
            return await IsLoadedAsync(ConstraintSpec.Empty(), ct);
        }

        /// <summary>
        /// Reports the model's loaded state for this spec; the call can be cancelled by the plugin
        /// condition like every wrapped call.
        /// </summary>
        public async ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<bool> (cancelToken) =>
            {
                return await _model.IsLoadedAsync(constraints, cancelToken);
            }, ct);
        }

        public async ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IReadOnlyList<ConstraintId>> (cancelToken) =>
            {
                return await _model.GetSupportedConstraintsByPluginIdAsync(pluginId, cancelToken);
            }, ct);
        }

        public async ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId, ConstraintId id, CancellationToken ct)
        {
            return await InvokeWithCancellationAsync(async ValueTask<IConstraintValue> (cancelToken) =>
            {
                return await _model.GetConstraintValueByPluginIdAsync(pluginId, id, cancelToken);
            }, ct);
        }

        /// <summary>
        /// The four helpers share one shape for Task&lt;T&gt;, Task, ValueTask&lt;T&gt; and
        /// ValueTask. A per-call token source is linked with the caller's token, so either the
        /// caller or a plugin becoming unavailable cancels the work passed to the model.
        /// </summary>
        private async Task<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, Task<T>> func, CancellationToken originalCt)
        {
            // Throws before subscribing, so an already cancelled call adds no handler.
            originalCt.ThrowIfCancellationRequested();

            if (_condition != null)
            {
                // The source is owned by this call only, so cancelling it for an unavailable
                // plugin does not affect other in-flight calls, each of which has its own.
                using var cts = new CancellationTokenSource();
                using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);

                // The handler discards the task it starts, so CancelJobAsync must catch its own
                // exceptions. The sender is cast to the notification type and yields null when it
                // is anything else.
                EventHandler conditionChanged = (s, e) => _ = CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
                // Subscribing only for the duration of the call keeps the event from holding
                // references to finished calls.
                _condition.PluginConditionChangeHandler += conditionChanged;

                try
                {
                    // The await sits inside try, so the handler is removed only after the model
                    // call has fully completed or failed.
                    return await func(ctLink.Token);
                }
                finally
                {
                    // Runs before the using declarations dispose the sources at the end of the
                    // enclosing block.
                    _condition.PluginConditionChangeHandler -= conditionChanged;
                }
            }

            // Without a condition the caller's token is passed on unchanged.
            return await func(originalCt);
        }

        /// <summary>
        /// Same flow as the Task&lt;T&gt; helper, for calls with no result.
        /// </summary>
        private async Task InvokeWithCancellationAsync(Func<CancellationToken, Task> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();

            if (_condition != null)
            {
                using var cts = new CancellationTokenSource();
                using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);

                EventHandler conditionChanged = (s, e) => _ = CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
                _condition.PluginConditionChangeHandler += conditionChanged;

                try
                {
                    await func(ctLink.Token);
                }
                finally
                {
                    _condition.PluginConditionChangeHandler -= conditionChanged;
                }
            }
            else
            {
                await func(originalCt);
            }
        }

        /// <summary>
        /// Same flow again, for ValueTask&lt;T&gt; results.
        /// </summary>
        private async ValueTask<T> InvokeWithCancellationAsync<T>(Func<CancellationToken, ValueTask<T>> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();

            if (_condition != null)
            {
                using var cts = new CancellationTokenSource();
                using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);

                EventHandler conditionChanged = (s, e) => _ = CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
                _condition.PluginConditionChangeHandler += conditionChanged;

                try
                {
                    return await func(ctLink.Token);
                }
                finally
                {
                    _condition.PluginConditionChangeHandler -= conditionChanged;
                }
            }

            return await func(originalCt);
        }

        /// <summary>
        /// Same flow again, for ValueTask calls with no result.
        /// </summary>
        private async ValueTask InvokeWithCancellationAsync(Func<CancellationToken, ValueTask> func, CancellationToken originalCt)
        {
            originalCt.ThrowIfCancellationRequested();

            if (_condition != null)
            {
                using var cts = new CancellationTokenSource();
                using var ctLink = CancellationTokenSource.CreateLinkedTokenSource(originalCt, cts.Token);

                EventHandler conditionChanged = (s, e) => _ = CancelJobAsync(s as IFrameworkPluginConditionNotification, cts);
                _condition.PluginConditionChangeHandler += conditionChanged;

                try
                {
                    await func(ctLink.Token);
                }
                finally
                {
                    _condition.PluginConditionChangeHandler -= conditionChanged;
                }
            }
            else
            {
                await func(originalCt);
            }
        }

        /// <summary>
        /// Runs for every condition change, but cancels only when the queried current condition is
        /// PluginUnavailableCondition; any other condition leaves the call running. A null
        /// condition returns straight away.
        /// </summary>
        private async Task CancelJobAsync(IFrameworkPluginConditionNotification? condition, CancellationTokenSource cts)
        {
            if (condition == null)
            {
                return;
            }

            try
            {
                var remoteCondition = await condition.CurrentConditionAsync();
                if (remoteCondition is not PluginUnavailableCondition)
                {
                    return;
                }

                // Cancelling this source cancels the linked token that was passed to the model
                // call.
                await cts.CancelAsync();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown because the event handler discards this
                // task, so nothing would observe a rethrown exception; the model call simply keeps
                // running.
                _log?.Warning($"An error occurred while checking remote condition: {ex}");
            }
        }
    }
}
