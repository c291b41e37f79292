/*
 * Wires properties tagged with DependencyAttribute to other models through proxies. At
 * construction, ReadDependencyProperties validates the tagged properties. For each one it records
 * the property, a closed proxy type chosen by GetModelType, the dependency's model id and the
 * requested version. On the first successful initialization, LazyInitialize fetches each
 * dependency from the model manager and creates its proxy through the proxy's static CreateAsync.
 * It assigns the proxy to the property through AssignProxyAsync, then builds the job handler and
 * checks that it covers every declared model identifier.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using ModelId = Torritix.ModelManagement.Framework.Interfaces.StrongTypes.ModelId;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

/// <summary>
/// Handles dependency injection and model initialization for the plugin
/// </summary>
public abstract partial class BaseModel
{
    /// <summary>
    /// The list is created only when a dependency is recorded; LazyInitialize checks
    /// IsValueCreated, so a model without dependencies never allocates it.
    /// </summary>
    private readonly Lazy<List<(PropertyInfo, Type, ModelId, InterfaceVersion)>> _dependencyProperties = new ();
    /// <summary>
    /// Set only at the end of LazyInitialize, so a failed attempt repeats the whole resolution on
    /// the next InitializeAsync.
    /// </summary>
    private bool _oneTimeInitialized = false;

    /// <summary>
    /// Determines the id of a model interface 
    /// </summary>
    /// <param name="depType">The type of the model</param>
    /// <exception cref="InvalidOperationException">If the type does not have a valid <see cref="ModelInterfaceAttribute"/></exception>
    internal static ModelId GetModelId(Type depType)
    {
        // Reads the id from the ModelInterfaceAttribute on the dependency's property type.
        var iface = depType.GetCustomAttribute<ModelInterfaceAttribute>();
        if (iface == null)
        {
            throw new InvalidOperationException(depType.Name + " does not have the ModelInterfaceAttribute attribute");
        }
        return iface.ModelId;
    }

    private static Type GetModelType(DependencyAttribute attr, Type propertyType)
    {
        // The type is derived from a generic type whose type definitions are IRunModel<,> or IStreamModel<>
        // We take the generic types, and we generate a ModelProxy<TIn, TOut> type that can inject into a property of that type
        if (!TryGetModelInterfacesFromType(propertyType, out var interfaces))
        {
            throw new InvalidModelInterfaceException(propertyType.Name);
        }

        var definitions = interfaces.Select(t => t.GetGenericTypeDefinition()).ToArray();
        // Both orders of a run-plus-stream pair are matched, and each puts the run arguments
        // first. For example, IRunModel<A,B> with IStreamModel<C,D> yields ModelProxy<A,B,C,D>
        // whichever order GetInterfaces returns.
        switch (definitions)
        {
            case [var runModel, var streamModel] when runModel == typeof(IRunModel<,>) && streamModel == typeof(IStreamModel<,>):
                return typeof(ModelProxy<,,,>).MakeGenericType([
                                ..interfaces[0].GetGenericArguments(),
                                ..interfaces[1].GetGenericArguments()
                            ])
                       ?? throw new ModelDependencyException(propertyType.Name);
            case [var streamModel, var runModel] when streamModel == typeof(IStreamModel<,>) && runModel == typeof(IRunModel<,>):
                return typeof(ModelProxy<,,,>).MakeGenericType([
                                ..interfaces[1].GetGenericArguments(),
                                ..interfaces[0].GetGenericArguments()
                            ])
                       ?? throw new ModelDependencyException(propertyType.Name);
            case [var runModel] when runModel == typeof(IRunModel<,>):
                return typeof(RunModelProxy<,>).MakeGenericType(interfaces[0].GetGenericArguments())
                       ?? throw new ModelDependencyException(propertyType.Name);
            case [var streamModel] when streamModel == typeof(IStreamModel<,>):
                return typeof(StreamModelProxy<,>).MakeGenericType(interfaces[0].GetGenericArguments())
                       ?? throw new ModelDependencyException(propertyType.Name);
            default:
                // Reached for an empty set, for more than two model interfaces, or for two
                // interfaces of the same kind.
                throw new ArgumentException("Invalid model types " + string.Join(",", interfaces.Select(x => x.Name)));
        }
    }

    private void ReadDependencyProperties(Type classType, List<Type> modelTypes)
    {
        var dependencyProperties = classType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
            .Select(p => (p, p.GetCustomAttribute<DependencyAttribute>()))
            .Where(t => t.Item2 is not null)
            .Select(t => (t.Item1, t.Item2!))
            .ToList();

        if (dependencyProperties.Count == 0)
        {
            return;
        }

        // No two tagged properties may share a property type.
        if (dependencyProperties.DistinctBy(t => t.Item1.PropertyType).Count() != dependencyProperties.Count)
        {
            throw new ModelDependencyException("Duplicate dependency types");
        }

        // A property typed as one of this model's own declared interfaces would make the model
        // depend on itself.
        if (dependencyProperties.Any(x => modelTypes.Contains(x.Item1.PropertyType)))
        {
            throw new ModelDependencyException("A model cannot depend on its own type");
        }

        var modelDependencyIdentifiers = new List<ModelDependencyIdentifier>();
        foreach (var (property, attr) in dependencyProperties)
        {
            var version = attr.ModelVersion;
            var propertyType = property.PropertyType;
            var proxyType = GetModelType(attr, propertyType);
            var modelId = GetModelId(propertyType);
            // Reading Value here creates the list on first use.
            _dependencyProperties.Value.Add((property, proxyType, modelId, version));
            modelDependencyIdentifiers.Add(new ModelDependencyIdentifier(modelId, version));
        }
    }

    /// <summary>
    /// Resolves the dependencies (triggering their initialization) and ensures
    /// that this model's initialization has been done
    /// </summary>
    private async Task LazyInitialize(CancellationToken ct)
    {
        // Not locked itself; InitializeAsync calls it while holding the initialization lock.
        if (_oneTimeInitialized)
            return;

        // AssignProxyAsync is a private generic method, so it is found by reflection and closed
        // over each property type below.
        var assignProxy = typeof(BaseModel)
            .GetMethod(nameof(AssignProxyAsync), BindingFlags.NonPublic | BindingFlags.Instance)
            ?? throw new InvalidOperationException("Unable to find a helper for assigning proxies");

        // Resolve the proxy at this point
        if (_dependencyProperties.IsValueCreated && _dependencyProperties.Value.Count > 0)
        {
            foreach (var (property, proxyType, modelId, version) in _dependencyProperties.Value)
            {
                ct.ThrowIfCancellationRequested();

                // Dependencies are fetched one at a time, each awaited before the next, with exact
                // version resolution.
                var model = await _modelManager.Value.GetModelAsync(modelId, version, VersionResolutionBehavior.MatchExact, ct);

                // Create the proxy model
                var proxyMethod = proxyType
                    .GetMethod("CreateAsync",
                        BindingFlags.Static | BindingFlags.Public)
                    ?.MakeGenericMethod(property.PropertyType)
                    ?.Invoke(null, new object[] { model, _modelManager.Value as IFrameworkPluginConditionNotification, Log, ct });

                // Null when the proxy type has no public static CreateAsync, or when the call
                // returns null.
                if (proxyMethod is null)
                {
                    throw new InvalidOperationException("Failed to create a proxy as " + proxyType.Name);
                }

                // CreateAsync is closed over the property type. AssignProxyAsync<T> then expects a
                // Task<T>, awaits it and sets the property, and throws if the task has another
                // type.
                var task = (Task)assignProxy
                    .MakeGenericMethod(property.PropertyType)
                    .Invoke(this, new object[] { property, proxyMethod })!;

                await task;
            }
        }
        
        // Create the plugin handler
        _jobHandler = JobHandlerBuilder.Build();
        // The job handler must have a registration for every model identifier declared through a
        // ModelAttribute, or initialization fails.
        foreach (var identifier in _modelIdentifiers.Values)
        {
            if (!_jobHandler.ModelIdentifiers.Contains(identifier))
            {
                throw new InvalidOperationException($"The model declares support for {identifier} but it is not found in the job handler");
            }
        }
        
        _oneTimeInitialized = true;
    }
}
