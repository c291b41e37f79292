/*
 * Discovers constraint values on the concrete model by reflection and serves them to the host.
 * CacheConstraintProperties runs from the constructor. Each property getter or method tagged with
 * ConstraintValueAttribute whose id ConstraintRegistry knows is checked for duplicates and return
 * type. It is then either evaluated once into a constant cache or kept as an accessor to invoke on
 * each request. GetConstraintValueAsync looks in the cache, then in the accessors, and answers
 * with a not-supported value for anything else.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    /// <summary>
    /// Filled only for attributes with Cache = true, with values computed during construction.
    /// </summary>
    private readonly Dictionary<ConstraintId, IConstraintValue> _constraintValueCache = new();
    /// <summary>
    /// Filled for Cache = false; the member is invoked again on every request, so its value can
    /// change over time.
    /// </summary>
    private readonly Dictionary<ConstraintId, MethodInfo> _constraintAccessors = new();
    /// <summary>
    /// Registered ids in discovery order, returned as-is by GetConstraintsAsync.
    /// </summary>
    private readonly List<ConstraintId> _constraints = new();

    /// <summary>
    /// Ids that every model exposing a capability-contract interface must supply.
    /// </summary>
    private static readonly ConstraintId[] _capabilityContractRequiredConstraints =
    {
        ConstraintRegistry.ModelGroupNameConstraint.Id,
    };
    
    /// <interface cref="IModelPluginDescription.GetConstraintsAsync" />
    public ValueTask<IReadOnlyList<ConstraintId>> GetConstraintsAsync(CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        return ValueTask.FromResult<IReadOnlyList<ConstraintId>>(_constraints);
    }

    /// <interface cref="IModelPluginDescription.GetConstraintValueAsync" />
    public ValueTask<IConstraintValue> GetConstraintValueAsync(ConstraintId constraintId, CancellationToken ct)
    {
        IConstraintValue GetConstraintValue(ConstraintId id)
        {
            // First check the cache for constant-valued constraints
            if (_constraintValueCache.TryGetValue(id, out var value))
            {
                return value;
            }

            // Search our constraint accessors for a matching id
            if (!_constraintAccessors.TryGetValue(id, out var accessor))
            {
                // An unregistered id is answered with a value rather than an exception.
                return NotSupportedValue.Create(ModelPluginInfo.PluginId);
            }

            // Invoke the method
            var val = accessor.Invoke(this, null);
            // The member is invoked with no arguments, and its result is wrapped using the type
            // the registry declares for the id.
            return ConstraintValue.Create(ModelPluginInfo.PluginId, ConstraintRegistry.GetConstraintDefinition(id).Type,
                val);
        }

        ct.ThrowIfCancellationRequested();
        return ValueTask.FromResult(GetConstraintValue(constraintId));
    }

    /// <summary>
    /// Makes sure that the property and method constraints are properly identified during construction
    /// </summary>
    private void CacheConstraintProperties(Type classType, Type[] supportedInterfaces)
    {
        // Read constraint properties
        var constraintProperties =
            classType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                    BindingFlags.FlattenHierarchy)
                .Where(p => p.GetMethod is not null)
                .Select(p => (p.GetCustomAttribute<ConstraintValueAttribute>(), p.GetMethod))
                .Concat(
                    classType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                         BindingFlags.FlattenHierarchy)
                        .Select(m => (m.GetCustomAttribute<ConstraintValueAttribute>(), m))
                )
                .Where(m => m.Item1 is not null)
                .Select(m => (m.Item1, m.Item2!))
                .ToList();

        // Used only to detect duplicates: two members tagged with the same known id throw.
        var constraints = new HashSet<ConstraintId>();
        foreach (var (attr, accessor) in constraintProperties)
        {
            var definition = ConstraintRegistry.GetConstraintDefinition(attr.ConstraintId);

            // Don't throw an exception if we cannot find a definition for the constraint --
            // it could be from a newer version of the MMF we don't know about
            if (definition is null)
            {
                // Unknown ids are skipped silently, so they never appear in _constraints.
                continue;
            }

            // But if we found a definition, then something was wrong with how we represented the constraint
            if (!constraints.Add(definition.Id))
            {
                throw new InvalidOperationException($"Constraint {definition.Id} is supported more than once");
            }

            // For example, a getter returning int for a constraint declared as long fails here,
            // because reflection treats int as not assignable to long.
            if (!accessor.ReturnType.IsAssignableTo(definition.Type))
            {
                throw new InvalidOperationException($"The return type of {accessor.Name} cannot be interpreted as the expected constraint value type {definition.Type}");
            }

            if (attr.Cache)
            {
                // Invoked now, inside the base constructor, so the member sees only state that
                // exists before the derived constructor body runs.
                var cachedValue = ConstraintValue.CreateConstant(ModelPluginInfo.PluginId, definition.Type, accessor.Invoke(this, null));
                _constraintValueCache.Add(definition.Id, cachedValue);
            }
            else
            {
                _constraintAccessors.Add(definition.Id, accessor);
            }

            _constraints.Add(definition.Id);
        }

        // Make sure this class meets the requirements for the capability contract
        if (supportedInterfaces.FirstOrDefault(x => x.GetCustomAttribute<CapabilityContractAttribute>() is not null) is not null)
        {
            // Applies only if some declared interface carries CapabilityContractAttribute. Each
            // required id must have been registered above, and an id skipped as unknown counts as
            // missing.
            foreach (var id in _capabilityContractRequiredConstraints)
            {
                if (!_constraints.Contains(id))
                {
                    throw new InvalidOperationException("The model implements a capability contract but does not specify a " + (ConstraintRegistry.GetConstraintDefinition(id)?.Name ?? "(unknown id)") + " constraint");
                }
            }
        }
    }
}
