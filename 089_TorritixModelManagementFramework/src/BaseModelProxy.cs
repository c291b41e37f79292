/*
 * Turns a concrete model class into a plugin by reading its attributes when the base constructor
 * runs. It uses the model, plugin and optimization-target attributes, the methods marked for input
 * and output validation, the properties marked as dependencies, and the members marked as
 * constraint values. From these it builds per-model validation descriptors, the plugin info and
 * the constraint stores. InitializeAsync, which is serialized by a semaphore, runs a one-time
 * stage and then the subclass hook. The one-time stage resolves dependency proxies through the
 * model manager, builds the job handler and checks that it covers every declared model.
 * RunJobAsync needs that completed state. Condition changes are pushed to an event and to
 * subscribed observers.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

/// <summary>
/// Base class for models.
/// </summary>
/// <remarks>
/// The concrete implementation of a model is discovered via reflection, and is subject to the following:<br/>
/// - Has a public parameterless constructor<br/>
/// </remarks>
public abstract class BaseModelProxy : IModelProxy, IProvideConstraintValues
{
    public interface IProxyCreate<T>
    {
        /// <summary>
        /// A static abstract member lets generic code call T.Create(agent) through the type
        /// parameter, without an instance.
        /// </summary>
        static abstract T Create(IAgent agent);
    }

    public interface IProxyCreateMultiple<T>
        where T : IModelProxy
    {
        /// <summary>
        /// This is the multi-instance counterpart of Create, yielding any number of proxies for one
        /// agent.
        /// </summary>
        static abstract IEnumerable<T> CreateMultiple(IAgent agent);
    }

    /// <summary>
    /// This is the agent passed to the constructor. It is used for logging and, lazily, to locate
    /// the model manager plugin.
    /// </summary>
    private readonly IAgent _agent;
    /// <summary>
    /// The lookup is deferred until the first dependency is resolved in InitializeOnceAsync, so
    /// constructing a model needs no model manager.
    /// </summary>
    private readonly Lazy<IModelManager> _modelManager;
    /// <summary>
    /// This is set only after both the one-time stage and InitializeImplAsync succeed, and it is
    /// cleared by UninitializeAsync or by a failed initialization.
    /// </summary>
    private bool _initialized;
    /// <summary>
    /// This guards the dependency and job-handler stage so that it runs once per instance.
    /// UninitializeAsync does not reset it, so re-initialization reuses the proxies and the
    /// handler.
    /// </summary>
    private bool _oneTimeInitialized;
    /// <summary>
    /// This is built in InitializeOnceAsync. It stays null until then, and ThrowIfNotInitialized
    /// rejects jobs while it is null.
    /// </summary>
    private IJobHandler? _jobHandler;

    /// <summary>
    /// The subclass hook runs after the one-time stage, on each InitializeAsync that gets past the
    /// initialized check. An exception here moves the condition to initialization-error and is
    /// rethrown.
    /// </summary>
    protected abstract Task InitializeImplAsync(CancellationToken ct);

    /// <summary>
    /// This subclass hook is called from UninitializeAsync. A failure leaves _initialized unchanged
    /// and sets the uninitialization-error condition.
    /// </summary>
    protected abstract Task UninitializeImplAsync(CancellationToken ct);

    /// <summary>
    /// When this attribute is specified on a type, it is a signal for a plugin manager to search for marked properties and populate them with matching proxy objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProxyObjectAttribute : Attribute;

    /// <summary>
    /// The version string is parsed when the attribute is instantiated, which is when
    /// DiscoverDependencies reads it. A malformed version therefore fails during construction of
    /// the model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    protected class DependencyAttribute(string version) : Attribute
    {
        /// <summary>
        /// The target model version this dependency accepts.
        /// </summary>
        public InterfaceVersion ModelVersion { get; } = InterfaceVersion.Parse(version);
    }
    
    
    /// <summary>
    /// Provides the ability to return runtime values (resolvable at runtime) to another plugin.
    /// </summary>
    /// <param name="constraintId">The constraint ID. Must be one of the <see cref="ConstraintIds"/> constants.</param>
    /// <param name="cache">Determines whether the method result is evaluated each time (<c>false</c>) or on startup of the plugin (<c>true</c>).</param>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    protected class ConstraintValueAttribute(string constraintId, bool cache = true) : Attribute
    {
        /// <summary>
        /// The constraint ID.
        /// </summary>
        public ConstraintId ConstraintId { get; } = ConstraintId.From(new Guid(constraintId));

        /// <summary>
        /// Determines whether the method result is evaluated each time or on startup of the plugin
        /// </summary>
        public bool Cache { get; } = cache;
    }

    /// <summary>
    /// Base class for representing the declaration of a model I/O validation method.
    /// </summary>
    protected abstract class IoValidationMethodAttribute : Attribute
    {
        /// <summary>
        /// The GUID of the model member to be validated.
        /// </summary>
        public ModelId ModelId { get; }
        
        /// <summary>
        /// The version of the model member to be validated.
        /// </summary>
        public InterfaceVersion ModelVersion { get; }
        
        /// <summary>
        /// The kind of the model member to be validated.
        /// </summary>
        public ModelKind ModelKind { get; }
        
        /// <summary>
        /// The specific model interface to be validated.
        /// </summary>
        public Type InterfaceType { get; }

        /// <summary>
        /// This is the innermost link of the constructor chain and just stores the resolved values.
        /// </summary>
        private IoValidationMethodAttribute(ModelId modelId, InterfaceVersion modelVersion, ModelKind modelKind, Type interfaceType)
        {
            this.ModelId = modelId;
            this.ModelVersion = modelVersion;
            this.ModelKind = modelKind;
            this.InterfaceType = interfaceType;
        }

        /// <summary>
        /// This overload unpacks the tuple returned by GetInterfaceInfo. It lets the public
        /// constructor pass one computed value through a constructor initializer.
        /// </summary>
        private IoValidationMethodAttribute(
            (ModelId ModelId, InterfaceVersion ModelVersion) modelInfo,
            ModelKind modelKind,
            Type interfaceType
        ) : this(modelInfo.ModelId, modelInfo.ModelVersion, modelKind, interfaceType)
        {
        }

        /// <summary>
        /// Callers only name the interface type and the kind. The model id and version are read
        /// from that interface's ModelInterfaceAttribute, so an unmarked interface throws as soon
        /// as the attribute is instantiated.
        /// </summary>
        public IoValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : this(
            GetInterfaceInfo(interfaceType),
            modelKind,
            interfaceType
        )
        {
        }

        /// <summary>
        /// This returns the id and version pair from the ModelInterfaceAttribute, or throws
        /// InvalidModelInterfaceException when the attribute is absent.
        /// </summary>
        private static (ModelId ModelId, InterfaceVersion ModelVersion) GetInterfaceInfo(Type interfaceType) =>
            interfaceType.GetCustomAttribute<ModelInterfaceAttribute>() is { } attr
                ? (attr.ModelId, attr.Version)
                : throw new InvalidModelInterfaceException($"The type {interfaceType.Name} is missing a {nameof(ModelInterfaceAttribute)}");
    }

    /// <summary>
    /// Signifies that the tagged method is responsible for validating inputs to a model pipeline.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class InputValidationMethodAttribute : IoValidationMethodAttribute
    {
        /// <summary>
        /// DiscoverValidationMethods requires the single parameter of a method marked this way to
        /// equal the input type argument of the matching IRunModel or IStreamModel.
        /// </summary>
        public InputValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : base(interfaceType, modelKind)
        {
        }
    }

    /// <summary>
    /// Signifies that the tagged method is responsible for validating outputs from a model pipeline.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class OutputValidationMethodAttribute : IoValidationMethodAttribute
    {
        /// <summary>
        /// The method's single parameter must equal the output type argument, which is the second
        /// generic argument of the model interface of the given kind.
        /// </summary>
        public OutputValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : base(interfaceType, modelKind)
        {
        }
    }

    /// <summary>
    /// The key is the id and version from the declared interface's ModelInterfaceAttribute. The
    /// value holds one input and one output validation delegate per model kind. The dictionary is
    /// filled once in the constructor, and Add throws if two ModelAttributes resolve to the same id
    /// and version.
    /// </summary>
    public Dictionary<ModelIdentifier, ModelValidationDescriptor> ModelValidationDescriptors { get; private init; } =
        new();
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="agent">The agent instance this plugin (model proxy) is running in. Passing this to the base constructor will populate this object with an exposer to the agent.</param>
    /// <param name="logId">(Optional) The logger ID.</param>
    /// <param name="pluginAttribute">(Optional) The plugin attribute. If not specified, the type is expected to be marked with the attribute.</param>
    /// <exception cref="MisconfiguredModelException">Unable to resolve the model attribute through the class marked attribute.</exception>
    /// <exception cref="System.InvalidOperationException">The model is not marked with or provided a PluginAttribute</exception>
    /// <exception cref="System.InvalidOperationException">The model is not marked with a OptimizationTargetAttribute</exception>
    /// <exception cref="InvalidModelInterfaceException">Attribute {x} does not specify a valid model interface with a {nameof(ModelInterfaceAttribute)}</exception>
    protected BaseModelProxy(
        IAgent agent,
        string? logId = null,
        PluginAttribute? pluginAttribute = null)
    {
        // Field initializers have already run at this point, so the dictionaries and lists used
        // below exist before the constructor body fills them.
        _agent = agent;
        _modelManager = new(() => _agent.PluginManager.FindPluginByType<IModelManager>());
        var type = GetType();
        Log = agent.CreateLogger(logId ?? type.Name, type);
        // At least one ModelAttribute is required. Each one names an interface that the model
        // serves.
        var attrs = type.GetCustomAttributes<ModelAttribute>().ToArray();
        if (!attrs.Any())
        {
            throw new MisconfiguredModelException(type.FullName ?? type.Name);
        }

        // An explicitly passed PluginAttribute takes precedence over one declared on the type.
        var pluginAttr = pluginAttribute ?? type.GetCustomAttribute<PluginAttribute>() ??
                         throw new InvalidOperationException(
                             "The model is not marked with or provided a PluginAttribute");
        var optimizationTarget = type.GetCustomAttribute<OptimizationTargetAttribute>() ??
                                 throw new InvalidOperationException(
                                     "The model is not marked with a OptimizationTargetAttribute");

        // This collects static and instance, public and non-public methods whose return type is
        // ValueTask<ValidationResult>. It yields one entry per validation attribute, so a method
        // with two attributes appears twice. Methods with any other return type are dropped
        // silently here.
        var validationMethodAttributes = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic)
            .Select(m => (Attributes: m.GetCustomAttributes<IoValidationMethodAttribute>(), Method: m))
            .SelectMany(m => m.Attributes.Select(a => (Attribute: a, m.Method)))
            .Where(m => m.Attribute is not null && m.Method.ReturnType == typeof(ValueTask<ValidationResult>))
            .Select(m => (m.Attribute!, m.Method)).ToList();

        foreach (var modelAttr in attrs)
        {
            // The interface named by the ModelAttribute must itself carry ModelInterfaceAttribute,
            // because its id and version form the key for validation and job lookups.
            var interfaceAttr = modelAttr.Interface.GetCustomAttribute<ModelInterfaceAttribute>() ??
                                throw new InvalidModelInterfaceException(
                                    $"Attribute {modelAttr} does not specify a valid model interface with a {nameof(ModelInterfaceAttribute)}");
            var modelIdentifier = new ModelIdentifier(interfaceAttr.ModelId, interfaceAttr.Version);

            // Dictionary.Add throws ArgumentException when two declared interfaces share an id and
            // version, or when one interface type is declared twice.
            ModelValidationDescriptors.Add(
                modelIdentifier,
                DiscoverValidationMethods(modelIdentifier, modelAttr.Interface, validationMethodAttributes));
            _modelIdentifiers.Add(modelAttr.Interface, modelIdentifier);
        }

        // The result is a folder named models inside the directory of the assembly that defines
        // the concrete type, not the framework assembly.
        ModelsPath = GetResultingPathFromRoot("models");
        // This must follow the loop, because ModelDescriptors is projected from the validation
        // descriptors filled there. It must also precede DiscoverConstraints, which reads
        // ModelPluginInfo.PluginId.
        ModelPluginInfo = new(
            PluginId.Parse(pluginAttr.Id),
            Version.Parse(pluginAttr.Version),
            pluginAttr.Name,
            optimizationTarget.OptimizationTarget,
            new(ModelDescriptors));

        // The interface list lets DiscoverDependencies reject a dependency on one of the model's
        // own declared interfaces.
        DiscoverDependencies(type, attrs.Select(m => m.Interface).ToList());
        // Members marked with a cached ConstraintValueAttribute are invoked here, inside the base
        // constructor. They therefore run before the derived constructor body has assigned
        // anything.
        DiscoverConstraints(type, _modelIdentifiers.Keys.Distinct().ToArray());
        // Setting the property goes through the setter, so the event and any observers are
        // notified of the change from the initial stopped condition.
        CurrentCondition = new ModelUninitializedCondition();
    }

    /// <summary>
    /// Registers a constraint value for this model.
    /// </summary>
    /// <param name="constraintId">The constraint ID.</param>
    /// <param name="valueProvider">A method that provides the value for the constraint.</param>
    /// <param name="cache">Determines whether the method result is evaluated each time (<c>false</c>) or on startup of the plugin (<c>true</c>).</param>
    /// <exception cref="InvalidOperationException">Constraint is already registered.</exception>
    /// <exception cref="InvalidOperationException">The value provider does not return a value that is assignable to the expected type of the constraint.</exception>
    protected void AddConstraintValue(ConstraintId constraintId, Func<object> valueProvider, bool cache = true)
    {
        // An id unknown to the registry is ignored without error, and nothing is registered.
        var constraint = ConstraintRegistry.GetConstraintDefinition(constraintId);
        if (constraint is null)
        {
            return;
        }

        // _constraints holds ids from both attribute discovery and earlier calls, so
        // re-registering an attribute-declared constraint also throws.
        if (_constraints.Contains(constraintId))
        {
            throw new InvalidOperationException($"Constraint {constraintId} is already registered.");
        }

        // Checks the return type declared by the delegate's target method. A lambda converted to
        // Func<object> declares object, which is not checked.
        if (valueProvider.Method.ReturnType != typeof(object) &&
            !valueProvider.Method.ReturnType.IsAssignableTo(constraint.Type))
        {
            throw new InvalidOperationException($"The return type of the value provider for constraint {constraintId} is not assignable to the expected type {constraint.Type}.");
        }

        // When cached, the provider is invoked once, now, and its value is frozen as a constant.
        // Otherwise the provider is stored and invoked on every GetConstraintValueAsync.
        if (cache)
        {
            var valueObj = ConstraintValue.CreateConstant(ModelPluginInfo.PluginId, constraint.Type, valueProvider());
            _constraintValueCache.Add(constraint.Id, valueObj);
        }
        else
        {
            _constraintValueProviders.Add(constraint.Id, valueProvider);            
        }
        
        _constraints.Add(constraint.Id);
    }

    /// <summary>
    /// This returns the info built in the constructor and does no further work.
    /// </summary>
    public ValueTask<ModelPluginInfo> GetModelPluginInfoAsync(CancellationToken ct) => ValueTask.FromResult(this.ModelPluginInfo);
    /// <summary>
    /// Given ("a", "b"), the result is the concrete assembly's directory combined with a/b.
    /// </summary>
    protected string GetResultingPathFromRoot(params string[] paths) =>
        Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location)!, Path.Combine(paths));

    protected string ModelsPath { get; private init; }

    /// <summary>
    /// A new dictionary is projected on every access, so changes to the returned instance are not
    /// kept.
    /// </summary>
    public Dictionary<ModelIdentifier, ModelDescriptor> ModelDescriptors =>
        ModelValidationDescriptors.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToModelDescriptor());

    /// <summary>
    /// This wires the handler with hooks fixed to ModelKind.Run: input validation, output
    /// validation, input conversion and output conversion. TInterface must be one of the interfaces
    /// declared through ModelAttribute, otherwise the descriptor lookup in the validators throws
    /// KeyNotFoundException. Registration must happen before the first InitializeAsync, which
    /// builds the handler and checks it against the declared models.
    /// </summary>
    protected IJobHandlerBuilder RegisterDefaultRunHandler<TInterface, TIn, TOut>(
        AsyncRunHandler<TIn, TOut> handler, ILog? log = null)
        where TIn : class, IInput
        where TOut : class, IOutput
        where TInterface : class, IRunModel<TIn, TOut> =>
        this.JobHandlerBuilder.RegisterRunHandler<TInterface, TIn, TOut>(
            handler,
            new(async (inp, ct) => { await ValidateInputsAsync<TInterface, TIn>(inp, ModelKind.Run, ct); }),
            new(async (o, ct) => { await ValidateOutputsAsync<TInterface, TOut>(o, ModelKind.Run, ct); }),
            new(async (inp, ct) => await ConvertInputAsync<TInterface, TIn>(inp, ModelKind.Run, ct)),
            new(async (o, ct) => await ConvertOutputAsync<TInterface, TOut>(o, ModelKind.Run, ct)),
            log
        );

    /// <summary>
    /// This is the streaming counterpart of RegisterDefaultRunHandler. The same hooks are fixed to
    /// ModelKind.Stream, so the validators use the stream delegates of TInterface's descriptor.
    /// </summary>
    protected IJobHandlerBuilder RegisterDefaultStreamHandler<TInterface, TIn, TOut>(
        AsyncStreamHandler<TIn, TOut> handler, ILog? log = null)
        where TIn : class, IInput
        where TOut : class, IOutput
        where TInterface : class, IStreamModel<TIn, TOut> =>
        this.JobHandlerBuilder.RegisterStreamHandler<TInterface, TIn, TOut>(
            handler,
            new(async (inp, ct) => { await ValidateInputsAsync<TInterface, TIn>(inp, ModelKind.Stream, ct); }),
            new(async (o, ct) => { await ValidateOutputsAsync<TInterface, TOut>(o, ModelKind.Stream, ct); }),
            new(async (inp, ct) => await ConvertInputAsync<TInterface, TIn>(inp, ModelKind.Stream, ct)),
            new(async (o, ct) => await ConvertOutputAsync<TInterface, TOut>(o, ModelKind.Stream, ct)),
            log
        );

    /// <summary>
    /// By default the output is wrapped with ModelOutput.FromOutput. Subclasses can override this
    /// to convert per interface or kind.
    /// </summary>
    protected virtual async ValueTask<ModelOutput> ConvertOutputAsync<TInterface, TOutput>(
        TOutput output, ModelKind modelKind, CancellationToken ct)
        where TInterface : IModelInterface
        where TOutput : class, IOutput =>
        await ValueTask.FromResult(ModelOutput.FromOutput(output));

    /// <summary>
    /// The descriptor is found through the id and version on TInterface, and then the delegate for
    /// the given kind. The delegate was created for the parameter type checked in
    /// DiscoverValidationMethods, so a TInput that differs from that type fails the cast with
    /// InvalidCastException.
    /// </summary>
    protected virtual async ValueTask ValidateInputsAsync<TInterface, TInput>(TInput input, ModelKind modelKind, CancellationToken ct)
        where TInterface : IModelInterface
        where TInput : class, IInput
    {
        var interfaceAttr = typeof(TInterface).GetCustomAttribute<ModelInterfaceAttribute>()!;
        var modelId = interfaceAttr.ModelId;
        var modelVersion = interfaceAttr.Version;

        // Only an explicit Success of false throws. Any other result lets the input through.
        if ((await ((InputValidationMethod<TInput>)ModelValidationDescriptors[new ModelIdentifier(modelId, modelVersion)].InputValidationMethods[modelKind])(input)) is
            { Success: false } validationResult)
        {
            throw new InvalidInputException(
                $"Input validation failed with error: {validationResult.Error}");
        }
    }

    /// <summary>
    /// This mirrors ValidateInputsAsync, using the output delegate whose parameter type is the
    /// interface's second generic argument.
    /// </summary>
    protected virtual async ValueTask ValidateOutputsAsync<TInterface, TOutput>(TOutput output, ModelKind modelKind, CancellationToken ct)
        where TInterface : IModelInterface
        where TOutput : class, IOutput
    {
        var interfaceAttr = typeof(TInterface).GetCustomAttribute<ModelInterfaceAttribute>()!;
        var modelId = interfaceAttr.ModelId;
        var modelVersion = interfaceAttr.Version;
        
        if ((await ((OutputValidationMethod<TOutput>)ModelValidationDescriptors[new ModelIdentifier(modelId, modelVersion)].OutputValidationMethods[modelKind])(output)) is
            { Success: false } validationResult)
        {
            throw new InvalidOutputException(
                $"Output validation failed with error: {validationResult.Error}");
        }
    }

    /// <summary>
    /// By default the input is deserialized through ModelInput.ToInput&lt;TInput&gt;(). Subclasses
    /// can override this per interface or kind.
    /// </summary>
    protected virtual ValueTask<TInput> ConvertInputAsync<TInterface, TInput>(ModelInput args, ModelKind modelKind, CancellationToken ct)
        where TInterface : IModelInterface
        where TInput : class, IInput => ValueTask.FromResult(args.ToInput<TInput>());

    public async Task InitializeAsync(CancellationToken ct)
    {
        // The first check, made without the lock, returns quickly once initialized. The second
        // check, under the lock, stops a caller that waited on the lock from running
        // initialization again.
        if (_initialized)
        {
            return;
        }

        // The semaphore allows one initializer at a time, and the lock is released when this scope
        // ends, including on exceptions.
        using var _ = await _initializationLock.EnterAsync(ct);
        if (_initialized)
        {
            return;
        }

        try
        {
            CurrentCondition = new ModelInitializingCondition();
            // The one-time stage sets _oneTimeInitialized only on success. After a failure, the
            // next call retries it, while after a failure in InitializeImplAsync only the hook is
            // retried.
            await InitializeOnceAsync(ct);
            await InitializeImplAsync(ct);
            this._initialized = true;
            CurrentCondition = new ModelInitializedCondition();
        }
        catch (Exception e)
        {
            this._initialized = false;
            Log.Error(e, "An exception occurred during InitializeAsync");
            CurrentCondition = new ModelInitializationErrorCondition();
            throw;
        }
    }

    /// <summary>
    /// This is called through reflection with T set to the dependency property type. It awaits the
    /// Task&lt;T&gt; returned by the proxy's CreateAsync and stores the result in the property.
    /// </summary>
    private async Task AssignProxyAsync<T>(PropertyInfo property, object proxyTask)
    {
        if (proxyTask is not Task<T> typedTask)
        {
            throw new InvalidOperationException("Unable to unwrap the task");
        }

        property.SetValue(this, await typedTask);
    }

    /// <summary>
    /// This does not take the initialization lock or check the current state. It only calls the
    /// hook and clears _initialized, so the dependency proxies and the job handler survive for the
    /// next InitializeAsync.
    /// </summary>
    public async Task UninitializeAsync(CancellationToken ct)
    {
        try
        {
            CurrentCondition = new ModelUninitializingCondition();
            await UninitializeImplAsync(ct);
            this._initialized = false;
            CurrentCondition = new ModelUninitializedCondition();
        }
        catch (Exception e)
        {
            Log.Error(e, "An exception occurred during UninitializeAsync");
            CurrentCondition = new ModelUninitializationErrorCondition();
            throw;
        }
    }

    public async Task RunJobAsync(IJob job, CancellationToken ct)
    {
        // The linked token is cancelled either by the caller or by CancelRunningJobsAsync, through
        // the source that is current when the job starts.
        using var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(_jobCancellationTokenSource.Token, ct);
        await ThrowIfNotInitialized().HandleAsync(job, linkedSource.Token);
    }

    public async ValueTask CancelRunningJobsAsync(CancellationToken ct)
    {
        try
        {
            // Every job started with the current source is cancelled.
            await _jobCancellationTokenSource.CancelAsync(); // asynchronous cancellation of existing jobs
        }
        finally
        {
            // CancellationToken.None makes sure the swap happens even when the caller's token is
            // already cancelled. The finally block replaces the source even if a cancellation
            // callback threw, so later jobs do not start already cancelled.
            using (await _jobCtsAccess.EnterAsync(CancellationToken.None))
            {
                _jobCancellationTokenSource.Dispose();
                _jobCancellationTokenSource = new CancellationTokenSource();
            }
        }
    }

    protected IJobHandler ThrowIfNotInitialized()
    {
        // Both fields are checked because _jobHandler can be set by a one-time stage whose later
        // steps failed, leaving _initialized false.
        if (!_initialized || _jobHandler is null)
        {
            throw new ModelNotInitializedException(ModelPluginInfo.Name);
        }

        return _jobHandler;
    }

    public ValueTask<IReadOnlyList<ConstraintId>> GetConstraintsAsync(CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        
        // The internal list itself is returned, not a copy, in registration order.
        return ValueTask.FromResult<IReadOnlyList<ConstraintId>>(this._constraints);
    }

    public ValueTask<IConstraintValue> GetConstraintValueAsync(ConstraintId constraintId, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();

        return ValueTask.FromResult(GetConstraintValue(constraintId));

        // The lookup order is the cached constant, then the per-call provider from
        // AddConstraintValue, then the uncached member from attribute discovery. An id found in
        // none of these gives a not-supported value instead of an exception.
        IConstraintValue GetConstraintValue(ConstraintId id)
        {
            if (_constraintValueCache.TryGetValue(id, out var cachedValue))
            {
                return cachedValue;
            }
            
            if (_constraintValueProviders.TryGetValue(id, out var provider))
            {
                // The provider runs on every request, so its value reflects the current state.
                var constraintValueObject = provider();
                return ConstraintValue.Create( 
                    ModelPluginInfo.PluginId,
                    ConstraintRegistry.GetConstraintDefinition(id).Type,
                    constraintValueObject
                    );
            }
        
            if (_constraintAccessors.TryGetValue(id, out var accessor))
            {
                // The accessor is a parameterless getter or method invoked on this instance
                // through reflection.
                var constraintValueObject = accessor.Invoke(this, null);
                return ConstraintValue.Create(
                    ModelPluginInfo.PluginId,
                    ConstraintRegistry.GetConstraintDefinition(id).Type,
                    constraintValueObject);
            }
            
            return NotSupportedValue.Create(ModelPluginInfo.PluginId);

        }
    }
    
    /// <inheritdoc />
    /// <remarks>This method returns the version of the core module (<code>Torritix.ModelManagement.Framework.Interfaces</code>)</remarks>
    public Task<Version> GetCoreVersionAsync(CancellationToken ct) =>
        Task.FromResult(typeof(IModelInterface).Assembly.GetName().Version ?? throw new InvalidProgramException());
    
    /// <summary>
    /// Initializes required one time methods, etc.
    /// </summary>
    /// <param name="ct">Cancellation token.</param>
    /// <remarks>Inits dependency models and builds the job handler.</remarks>
    private async Task InitializeOnceAsync(CancellationToken ct)
    {
        if (_oneTimeInitialized)
        {
            return;
        }

        // AssignProxyAsync is generic in the property type, which is known only at runtime. It is
        // therefore fetched once here and closed per dependency with MakeGenericMethod.
        var assignProxy = typeof(BaseModelProxy).GetMethod(nameof(AssignProxyAsync), BindingFlags.NonPublic | BindingFlags.Instance) ??
                          throw new InvalidOperationException("Unable to find a helper for assigning proxies");
        
        // dependencies
        if (_dependencyProperties.IsValueCreated && _dependencyProperties.Value.Count != 0)
        {
            foreach (var (property, proxyType, modelId, modelVersion) in _dependencyProperties.Value)
            {
                ct.ThrowIfCancellationRequested();
                // AllowNewer lets the manager return a model whose version is newer than the one
                // in the DependencyAttribute.
                var model = await _modelManager.Value.GetModelAsync(modelId, modelVersion, versionResolutionBehavior: VersionResolutionBehavior.AllowNewer, ct);

                // The proxy type chosen by DiscoverImpl is expected to expose a public static
                // generic CreateAsync. It is closed over the property type and given the model and
                // the token. A missing method or a null result throws InvalidOperationException.
                var obj = proxyType.GetMethod("CreateAsync", BindingFlags.Public | BindingFlags.Static)?
                    .MakeGenericMethod(property.PropertyType)
                    .Invoke(null, [model, ct]);
                if (obj is null)
                {
                    throw new InvalidOperationException("Failed to create a proxy as " + proxyType.Name);
                }

                var proxyTask = obj;


                // Dependencies are resolved and assigned one after another in discovery order.
                // Each one is awaited before the next is requested.
                await (Task)assignProxy.MakeGenericMethod(property.PropertyType).Invoke(this, [property, proxyTask])!;
            }
        }

        // jobs
        this._jobHandler = this.JobHandlerBuilder.Build();
        // Every interface declared through ModelAttribute needs a registered run or stream
        // handler, otherwise initialization fails here and _oneTimeInitialized stays false.
        foreach (var runModel in _modelIdentifiers.Values)
        {
            if (!_jobHandler.ModelIdentifiers.Contains(runModel))
            {
                throw new InvalidOperationException(
                    $"The model declares support for {runModel} but it is not found in the job handler");
            }
        }

        _oneTimeInitialized = true;
    }

    /// <summary>
    /// Modified <c>IDisposable</c> impementation that releases unmanaged resources.
    /// </summary>
    public void Dispose()
    {
        // SuppressFinalize stops the runtime from finalizing the object later, since Dispose(true)
        // has already released the resources.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Method that specifies behavior to happen when this object is being disposed.
    /// </summary>
    /// <param name="disposing">Indicates whether the Dispose method was called directly or through some other method.
    /// If <c>true</c> this is being disposed of directly (e.g. through a <c>using</c> statement - safe to dispose of all referenced IDisposables. If <c>false</c> this is being disposed of through the garbage collector's finalizer, as a failsafe - only operate on unmanaged types.</param>
    protected virtual void Dispose(bool disposing)
    {
        // Only the managed semaphores and the token source are released, and only on an explicit
        // Dispose.
        if (!disposing)
            return;

        _jobCancellationTokenSource?.Dispose();
        _jobCtsAccess?.Dispose();
        _initializationLock?.Dispose();
    }

    /// <summary>
    /// This serializes InitializeAsync calls.
    /// </summary>
    private readonly SemaphoreSlim _initializationLock = new SemaphoreSlim(1, 1);
    /// <summary>
    /// This guards the replacement of _jobCancellationTokenSource in CancelRunningJobsAsync.
    /// </summary>
    private readonly SemaphoreSlim _jobCtsAccess = new SemaphoreSlim(1, 1);
    /// <summary>
    /// This source is shared by all jobs running now and is replaced by a fresh one after each
    /// cancellation.
    /// </summary>
    private CancellationTokenSource _jobCancellationTokenSource = new CancellationTokenSource();

    /// <summary>
    /// This collects handlers registered by the subclass until InitializeOnceAsync calls Build.
    /// </summary>
    protected IJobHandlerBuilder JobHandlerBuilder { get; private init; } = JobHandler.Builder();

    /// <summary>
    /// Each entry holds a dependency property, the proxy type that builds its value, and the model
    /// id and version requested for it.
    /// </summary>
    private readonly
        Lazy<List<(PropertyInfo Property, Type ProxyType, ModelId ModelId, InterfaceVersion InterfaceVersion)>>
        _dependencyProperties = new();

    /// <summary>
    /// This maps each interface declared through ModelAttribute to its id and version. The one-time
    /// stage checks these identifiers against the job handler.
    /// </summary>
    private readonly Dictionary<Type, ModelIdentifier> _modelIdentifiers = [];
    /// <summary>
    /// Constraint values computed once at registration are stored here as constants.
    /// </summary>
    private readonly Dictionary<ConstraintId, IConstraintValue> _constraintValueCache = [];
    /// <summary>
    /// Providers from AddConstraintValue with cache off are stored here and invoked on each
    /// request.
    /// </summary>
    private readonly Dictionary<ConstraintId, Func<object>> _constraintValueProviders = [];
    /// <summary>
    /// Members from attribute discovery with Cache off are stored here and invoked through
    /// reflection on each request.
    /// </summary>
    private readonly Dictionary<ConstraintId, MethodInfo> _constraintAccessors = [];
    /// <summary>
    /// This lists every registered constraint id, with attribute-discovered ones first, in
    /// property-then-method order, followed by AddConstraintValue ones.
    /// </summary>
    private readonly List<ConstraintId> _constraints = [];

    protected ILog Log { get; private init; }

    protected ModelPluginInfo ModelPluginInfo { get; private init; }

    public ValueTask<IDisposable> SubscribeAsync(IAsyncObserver<PluginCondition> observer)
    {
        // A fresh key per subscription lets the returned disposable remove exactly this observer,
        // even when the same observer subscribes twice.
        var subscriptionId = Guid.NewGuid();
        _conditionObservers[subscriptionId] = observer;
        return ValueTask.FromResult<IDisposable>(new DisposableAction(() =>
        {
            _conditionObservers.TryRemove(subscriptionId, out _);
        }));
    }

    private PluginCondition _currentCondition = new PluginStoppedCondition();

    public PluginCondition CurrentCondition
    {
        get => _currentCondition;
        // Assigning a value equal to the current one raises nothing. Otherwise the event fires
        // first, and then each observer's OnNextAsync is started without being awaited.
        protected set
        {
            if (value == _currentCondition)
            {
                return;
            }

            _currentCondition = value;
            PluginConditionChangeHandler?.Invoke(this, EventArgs.Empty);
            // Enumerating a ConcurrentDictionary does not throw when subscriptions are added or
            // removed during notification.
            foreach (var observer in _conditionObservers.Values)
            {
                observer.OnNextAsync(value);
            }
        }
    }

    private readonly ConcurrentDictionary<Guid, IAsyncObserver<PluginCondition>> _conditionObservers = new();


    /// <summary>
    /// Each Dispose call runs the action again. TryRemove makes repeated calls harmless here.
    /// </summary>
    private sealed class DisposableAction(Action onDispose) : IDisposable
    {
        public void Dispose() => onDispose();
    }

    public event EventHandler? PluginConditionChangeHandler;

    public Task<PluginCondition> CurrentConditionAsync() => Task.FromResult(CurrentCondition);
    
    internal static ModelId DiscoverModelAttribute(Type depType)
    {
        // The model id is read from the dependency property's interface type. The version is taken
        // from the DependencyAttribute instead.
        var depAttr = depType.GetCustomAttribute<ModelInterfaceAttribute>();
        if (depAttr is null)
        {
            throw new InvalidOperationException($"{depType.Name} does not have the {nameof(ModelInterfaceAttribute)} attribute");
        }

        return depAttr.ModelId;
    }
    
    private static Type DiscoverImpl(DependencyAttribute attr, Type propertyType)
    {
        // A type that is not an interface, or that has a generic model interface other than
        // IRunModel or IStreamModel, is rejected.
        if (!TryGetModelInterfaces(propertyType, out var interfaces))
        {
            throw new InvalidModelInterfaceException(propertyType.Name);
        }
        // For example, an interface extending IRunModel<A,B> and IStreamModel<C,D> maps to
        // ModelProxy<A,B,C,D>. The run arguments always come first, whichever order GetInterfaces
        // returns. A single run or stream interface maps to the two-argument proxy of that kind.
        // Any other set, including none, throws ArgumentException.
        return (interfaces.Select(t => t.GetGenericTypeDefinition()).ToArray() switch
        {
            [var m1,var m2] when m1 == typeof(IRunModel<,>) && m2 == typeof(IStreamModel<,>) => typeof(ModelProxy<,,,>).MakeGenericType(
                [
                    .. interfaces[0].GetGenericArguments(),
                    .. interfaces[1].GetGenericArguments()
                ]),
            [var m1,var m2] when m1 == typeof(IStreamModel<,>) && m2 == typeof(IRunModel<,>) => typeof(ModelProxy<,,,>).MakeGenericType(
                [
                    .. interfaces[1].GetGenericArguments(),
                    .. interfaces[0].GetGenericArguments()
                ]),
            [var m1] when m1 == typeof(IStreamModel<,>) => typeof(StreamModelProxy<,>)
                .MakeGenericType(interfaces[0].GetGenericArguments().ToArray()),
            [var m1] when m1 == typeof(IRunModel<,>) => typeof(RunModelProxy<,>)
                .MakeGenericType(interfaces[0].GetGenericArguments().ToArray()),
            
            _ => throw new ArgumentException($"Invalid model types {string.Join(",", interfaces.Select(x => x.Name))}")
        })
        ?? throw new ModelDependencyException(propertyType.Name);
        
    }
    
    private ModelValidationDescriptor DiscoverValidationMethods(
        ModelIdentifier modelIdentifier, Type interfaceType,
        List<(IoValidationMethodAttribute Attribute, MethodInfo Method)> methodCandidates)
    {
        // For example, an interface extending IRunModel<In,Out> yields Run mapped to [In, Out].
        // Index 0 is the input type and index 1 the output type. ToDictionary throws if the
        // interface implements two different IRunModel or two different IStreamModel closures.
        var modelInterfaces = interfaceType
            .GetInterfaces()
            .Where(i => i.IsGenericType)
            .Select(i => (TypeArguments: i.GetGenericArguments(), ModelType: i.GetGenericTypeDefinition() switch
        {
            { } mdt when mdt == typeof(IRunModel<,>) => ModelKind.Run,
            { } mdt when mdt == typeof(IStreamModel<,>) => ModelKind.Stream,
            _ => ModelKind.Unknown
        }))
            .Where(x => x.ModelType != ModelKind.Unknown)
            .ToDictionary(x => x.ModelType, x => x.TypeArguments);

        var ioDelegatesInput = new Dictionary<ModelKind, Delegate>();
        var ioDelegatesOutput = new Dictionary<ModelKind, Delegate>();

        // Candidates are matched by id and version, not by interface type, so a method serves any
        // declared interface that carries the same id and version.
        var methods = methodCandidates
            .Where(x => x.Attribute is not null)
            .Where(x => x.Attribute.ModelId == modelIdentifier.ModelId &&
                        x.Attribute.ModelVersion == modelIdentifier.Version).ToList();

        // Every declared interface needs at least one validation method, otherwise construction
        // fails.
        if (methods.Count == 0)
        {
            throw new InvalidOperationException($"There are no validation methods for {interfaceType.Name}");
        }

        foreach (var (attr, methodInfo) in methods)
        {
            if (methodInfo.ReturnType != typeof(ValueTask<ValidationResult>))
            {
                throw new InvalidOperationException($"The validation method {methodInfo.Name} does not return ValueTask");
            }

            var inputParams = methodInfo.GetParameters();
            if (inputParams.Length != 1)
            {
                throw new InvalidOperationException($"The validation method {methodInfo.Name} does not have exactly one parameter");
            }

            var paramType = inputParams[0].ParameterType;

            Type requiredInterface;
            if (attr is InputValidationMethodAttribute)
            {
                // If the attribute names a kind that this interface does not implement, the
                // dictionary indexer throws KeyNotFoundException.
                requiredInterface = modelInterfaces[attr.ModelKind][0];
            }
            else if (attr is OutputValidationMethodAttribute)
            {
                requiredInterface = modelInterfaces[attr.ModelKind][1];
            }
            else
            {
                throw new InvalidOperationException($"Unknown attribute type {attr.GetType().FullName}");
            }

            // The type must match exactly, so a base type or another interface of the input or
            // output is rejected.
            if (paramType != requiredInterface)
            {
                throw new InvalidOperationException($"The validation method {methodInfo.Name} does not take a single parameter of type {requiredInterface.FullName}");
            }
        }

        // Each kind implemented by the interface needs both an input and an output method. If
        // several match, the first in reflection order is used.
        foreach (var modelKind in modelInterfaces.Keys)
        {
            var inputMethod = methods.FirstOrDefault(x => x.Attribute is InputValidationMethodAttribute i && i.ModelKind == modelKind).Method ??
                          throw new InvalidOperationException(
                              $"Cannot find a method for {modelIdentifier}:{modelKind} input validation");

            var outputMethod = methods.FirstOrDefault(x =>
                                   x.Attribute is OutputValidationMethodAttribute o && o.ModelKind == modelKind).Method ??
                               throw new InvalidOperationException(
                                   $"Cannot find a method for {modelIdentifier}:{modelKind} output validation");

            var inputDelegateType = typeof(InputValidationMethod<>).MakeGenericType(inputMethod.GetParameters()[0].ParameterType);
            // Static methods get an unbound delegate. Instance methods are bound to this object,
            // which during construction is the concrete model.
            ioDelegatesInput[modelKind] = inputMethod.IsStatic
                ? Delegate.CreateDelegate(inputDelegateType, null, inputMethod)
                : Delegate.CreateDelegate(inputDelegateType, this, inputMethod);

            var outputDelegateType = typeof(OutputValidationMethod<>).MakeGenericType(outputMethod.GetParameters()[0].ParameterType);
            ioDelegatesOutput[modelKind] = outputMethod.IsStatic
                ? Delegate.CreateDelegate(outputDelegateType, null, outputMethod)
                : Delegate.CreateDelegate(outputDelegateType, this, outputMethod);
        }

        return new(interfaceType, modelIdentifier.Version, ioDelegatesInput, ioDelegatesOutput);
    }

    internal static bool TryGetModelInterfaces(Type type, [NotNullWhen(true)] out Type[]? interfaces)
    {
        interfaces = null;
        // Only closed generic interfaces that are assignable to IModelInterface are considered.
        var modelInterfaces = type.GetInterfaces()
            .Where(t => t is { IsGenericType: true, IsInterface: true } && typeof(IModelInterface).IsAssignableFrom(t))
            .ToArray();

        // All returns true on an empty set, so an interface without model interfaces passes here
        // and later fails in DiscoverImpl's default case.
        if (!modelInterfaces.All(x => IsKnownModelInterface(x.GetGenericTypeDefinition())))
        {
            return false;
        }

        interfaces = modelInterfaces;

        // Even when this returns false because type is not an interface, the interfaces argument
        // has already been filled.
        return type.IsInterface && modelInterfaces is not null;
    }

    internal static bool IsKnownModelInterface(Type t)
    {
        return t == typeof(IRunModel<,>) || t == typeof(IStreamModel<,>);
    }

    private void DiscoverDependencies(Type classType, List<Type> modelTypes)
    {
        // Public and non-public instance properties are scanned, and each one marked with
        // DependencyAttribute becomes a dependency to resolve at initialization.
        var depAttrs = classType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
            .Select(p => (Property: p, Attribute: p.GetCustomAttribute<DependencyAttribute>()))
            .Where(t => t.Attribute is not null)!
            .Select(t => (t.Property, t.Attribute))
            .ToList();

        if (depAttrs.Count == 0)
        {
            return;
        }

        // Two dependency properties of the same interface type are rejected, because each
        // interface can be assigned only one resolved proxy.
        if (depAttrs.DistinctBy(t => t.Property.PropertyType).Count() != depAttrs.Count)
        {
            throw new ModelDependencyException("Duplicate dependency types");
        }

        if (depAttrs.Any(x => modelTypes.Contains(x.Property.PropertyType)))
        {
            throw new ModelDependencyException("A model cannot depend on its own type");
        }

        List<ModelDependencyIdentifier> dependencyIdentifiers = [];
        foreach (var (property, attr) in depAttrs)
        {
            var version = attr.ModelVersion;
            var propertyType = property.PropertyType;
            var proxyType = DiscoverImpl(attr, propertyType);
            var modelId = DiscoverModelAttribute(propertyType);
            
            // Accessing Value creates the Lazy list here, which InitializeOnceAsync then sees as
            // created.
            _dependencyProperties.Value.Add((property, proxyType, modelId, version));
            dependencyIdentifiers.Add(new ModelDependencyIdentifier(modelId, version));
        }
    }

    private void DiscoverConstraints(Type classType, Type[] supportedInterfaces)
    {
        // Property getters and methods marked with ConstraintValueAttribute are handled the same
        // way, through the MethodInfo that returns the value.
        var constraintAttributes = classType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
            .Where(p => p.GetMethod is not null)
            .Select(p => (Attribute: p.GetCustomAttribute<ConstraintValueAttribute>(), Method: p.GetMethod!))
            .Concat(classType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Select(m => (Attribute: m.GetCustomAttribute<ConstraintValueAttribute>(), Method: m)))
            .Where(m => m.Attribute is not null)
            .Select(m => (m.Attribute!, m.Method));

        var cs = new HashSet<ConstraintId>();
        foreach (var (attr, member) in constraintAttributes)
        {
            var constraint = ConstraintRegistry.GetConstraintDefinition(attr.ConstraintId);
            if (constraint is null)
            {
                // As in AddConstraintValue, ids unknown to the registry are skipped silently.
                continue;
            }

            // The set catches the same constraint declared on two members of this class.
            if (!cs.Add(constraint.Id))
            {
                throw new InvalidOperationException(
                    $"Constraint {constraint.Id} is supported more than once");
            }

            if (!member.ReturnType.IsAssignableTo(constraint.Type))
            {
                throw new InvalidOperationException(
                    $"The return type of {member.Name} cannot be interpreted as the expected constraint value type {constraint.Type}");
            }

            if (attr.Cache)
            {
                // A cached member is invoked now with no arguments, so a method with parameters
                // fails here with a reflection exception.
                var valueObj = ConstraintValue.CreateConstant(ModelPluginInfo.PluginId, constraint.Type, member.Invoke(this, null));
                _constraintValueCache.Add(constraint.Id, valueObj);
            }
            else
            {
                _constraintAccessors.Add(constraint.Id, member);
            }

            _constraints.Add(constraint.Id);
        }

    }
}
