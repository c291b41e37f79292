/*
 * Constructs the model plugin from the attributes on the concrete class. The constructor creates
 * the logger and error repository and requires at least one ModelAttribute plus a PluginAttribute
 * and an OptimizationTargetAttribute. It gathers validation methods, builds a validation
 * descriptor and an identifier per declared interface, then reads dependency properties and
 * constraint members and fills both plugin info objects. Order matters: descriptors must exist
 * before ModelDescriptors is read, and ModelPluginInfo must exist before CacheConstraintProperties
 * uses its plugin id. TryGetModelInterfacesFromType decides which model interfaces a dependency
 * property type offers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Torritix.ModelManagement.Framework.Exceptions;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;
using Torritix.ModelManagement.Framework.Utilities.Repository;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel : IModelPlugin, IFrameworkPluginConditionNotification
{
    #region Attributes

    /// <summary>
    /// An attribute used to mark the dependency injection property for a constraint value
    /// </summary>
    /// <remarks>
    /// Asynchronous methods and properties are allowed.
    /// </remarks>
    /// <example>
    /// A constraint property is in the following form:
    /// <code>
    /// [ConstraintValue("5101b9a1-bc0a-4c71-aeb1-d3523443b7dd")]
    /// public T ConstraintName
    /// { 
    ///     private get;
    ///     set;
    /// }
    /// </code>
    /// where T is the data type of the associated constraint value
    /// </example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    protected class ConstraintValueAttribute : Attribute
    {
        /// <param name="constraintId">The constraint id this attribute applies to</param>
        /// <param name="cache">Determines whether to cache the initial constraint value or access it repeatedly</param>
        public ConstraintValueAttribute(string constraintId, bool cache = true)
        {
            // new Guid throws FormatException for a string that is not a GUID, so a bad id fails
            // when the attribute is read.
            ConstraintId = ConstraintId.From(new Guid(constraintId));
            Cache = cache;
        }

        /// <summary>
        /// The constraint id this attribute applies to
        /// </summary>
        public ConstraintId ConstraintId { get; private init; }

        /// <summary>
        /// Determines whether to cache the initial constraint value or access it repeatedly
        /// </summary>
        public bool Cache { get; private init; }
    }
    #endregion

    #region Fields

    private readonly IAgent _agent;
    /// <summary>
    /// Resolved on first use, in LazyInitialize, rather than during construction.
    /// </summary>
    private readonly Lazy<IModelManager> _modelManager;
    private readonly CancellationTokenSource _cts = new();

    /// <summary>
    /// Keyed by the interface type from each ModelAttribute; two ModelAttributes with the same
    /// interface make Add throw.
    /// </summary>
    private readonly Dictionary<Type, ModelIdentifier> _modelIdentifiers = new ();

    /// <summary>
    /// Set by InitializeAsync and cleared by UninitializeAsync; ThrowIfNotInitialized refuses jobs
    /// while it is false.
    /// </summary>
    private bool _initialized;

    private Utilities.Interface.IErrorDataRepository errorDataRepository;

    private IJobHandler _jobHandler;
    /// <summary>
    /// Derived classes register handlers on this builder, which LazyInitialize then builds into
    /// _jobHandler.
    /// </summary>
    protected IJobHandlerBuilder JobHandlerBuilder { get; private init; } = JobHandler.Builder();

    #endregion

    protected BaseModel(IAgent agent, string logId = null)
    {
        _agent = agent;
        _modelManager = new Lazy<IModelManager>(() => _agent.PluginManager.FindPluginByType<IModelManager>(PluginResolution.ExactMatch));
        var type = GetType();
        Log = _agent.CreateLogger(logId ?? type.Name, type);
        errorDataRepository = new ErrorDataJsonRepository(Log);

        var modelAttributes = type.GetCustomAttributes<ModelAttribute>().ToArray();
        if (!modelAttributes.Any())
        {
            throw new MisconfiguredModelException(type.FullName ?? type.Name);
        }

        // Read the plugin attributes
        var pluginAttribute = type.GetCustomAttribute<PluginAttribute>()
                             ?? throw new InvalidOperationException("The model is not marked with a PluginAttribute");
        var optimizationTargetAttribute = type.GetCustomAttribute<OptimizationTargetAttribute>()
                             ?? throw new InvalidOperationException("The model is not marked with a OptimizationTargetAttribute");
        

        // Collects each method, static ones included, that carries a validation attribute and
        // returns ValueTask<ValidationResult>; a method with several attributes yields one entry
        // per attribute.
        var validationMethods =
            type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static) 
                .SelectMany(m => m.GetCustomAttributes<IoValidationMethodAttribute>(),
                    (m, a) => (a, m))
                .Where(m => m.a is not null && m.m.ReturnType == typeof(ValueTask<ValidationResult>))
                .Select(m => (m.a!, m.m))
                .ToList();

        foreach (var attr in modelAttributes)
        {
            var iface = attr.Interface.GetCustomAttribute<ModelInterfaceAttribute>()
                ?? throw new InvalidModelInterfaceException($"Attribute {attr} does not specify a valid model interface with a {nameof(ModelInterfaceAttribute)}");

            var modelIdentifier = new ModelIdentifier(iface.ModelId, iface.Version);
            // Add throws if two ModelAttributes name interfaces with the same id and version.
            ModelValidationDescriptors.Add(modelIdentifier, GetModelValidationDescriptor(modelIdentifier, attr.Interface, validationMethods));
            _modelIdentifiers.Add(attr.Interface, modelIdentifier);
        }

        ModelsPath = GetResultingPathFromRoot("models");
        // Built after the descriptors so that ModelDescriptors can be read; Version.Parse throws
        // on a malformed version string.
        ModelPluginInfo = new ModelPluginInfo(PluginId.Parse(pluginAttribute.Id), Version.Parse(pluginAttribute.Version),
            pluginAttribute.Name, optimizationTargetAttribute.OptimizationTarget, new ModelDescriptors(ModelDescriptors));

        ReadDependencyProperties(type, modelAttributes.Select(m => m.Interface).ToList());
        // Receives the declared interface types, which are checked for a capability contract.
        CacheConstraintProperties(type, _modelIdentifiers.Keys.Distinct().ToArray());
        
        _agentPluginInfo = new AgentPluginInfo()
        {
            PluginGuid = Guid.Parse(pluginAttribute.Id),
            PluginVersion = pluginAttribute.Version,
            PluginName = pluginAttribute.Name,
            PluginDescription = pluginAttribute.Description,
            PluginEnabled = true
        };
    }

    private async Task AssignProxyAsync<T>(PropertyInfo property, object proxyTask)
    {
        // The task must be exactly a Task<T> for the property type, otherwise this throws.
        if (proxyTask is not Task<T> task)
        {
            throw new InvalidOperationException("Unable to unwrap the task");
        }

        property.SetValue(this, await task);
    }
}

public abstract partial class BaseModel
{
    internal static bool TryGetModelInterfacesFromType(Type type, [NotNullWhen(true)] out Type[]? interfaces)
    {
        interfaces = null;
        // Keeps only generic interfaces assignable to IModelInterface, such as the closed
        // IRunModel<A,B> a property type inherits.
        var modelInterfaces = type.GetInterfaces()
            .Where(t => t.IsGenericType && t.IsInterface && typeof(IModelInterface).IsAssignableFrom(t))
            .ToArray();

        // Each such interface must be a closed IRunModel<,> or IStreamModel<,>; any other generic
        // model interface fails the check.
        if (!modelInterfaces.All(x => IsAssignableToGenericTypeDefinition(x.GetGenericTypeDefinition())))
        {
            return false;
        }
        
        interfaces = modelInterfaces;
        // A non-interface type returns false even though interfaces has been set. An interface
        // with no model interfaces returns true with an empty array, which GetModelType then
        // rejects.
        return type.IsInterface && interfaces is not null;
    }

    internal static bool IsAssignableToGenericTypeDefinition(Type t)
    {
        if (t == typeof(IRunModel<,>) || t == typeof(IStreamModel<,>))
        {
            return true;
        }

        return false;
    }
}
