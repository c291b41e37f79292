using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// A condition a job puts on the model that runs it, e.g. a model group name.
/// </summary>
public interface IConstraint
{
    ConstraintId Id { get; }
}

/// <summary>
/// The constraints of a job.
/// </summary>
public record ConstraintSpec(IReadOnlyList<IConstraint> Constraints)
{
    public static ConstraintSpec Empty() => new([]);
}

/// <summary>
/// The value a plug-in gives for a constraint.
/// </summary>
public interface IConstraintValue
{
    PluginId PluginId { get; }
}

/// <summary>
/// A constraint value; a constant one was read once when the plug-in was built.
/// </summary>
public record ConstraintValue(PluginId PluginId, Type Type, object Value, bool Constant) : IConstraintValue
{
    public static ConstraintValue Create(PluginId pluginId, Type type, object value) => new(pluginId, type, value, false);

    public static ConstraintValue CreateConstant(PluginId pluginId, Type type, object value) => new(pluginId, type, value, true);
}

/// <summary>
/// The answer of a plug-in that does not support the constraint asked for.
/// </summary>
public record NotSupportedValue(PluginId PluginId) : IConstraintValue
{
    public static NotSupportedValue Create(PluginId pluginId) => new(pluginId);
}

/// <summary>
/// A constraint the framework knows: its id, name and the type of its values.
/// </summary>
public record ConstraintDefinition(ConstraintId Id, string Name, Type Type);

public static class ConstraintRegistry
{
    /// <summary>
    /// The name of the model group a model belongs to, e.g. "nomic-embed-text-v1.5".
    /// </summary>
    public static readonly ConstraintDefinition ModelGroupNameConstraint =
        new(ConstraintId.From(new Guid("{613118A3-5E1A-4095-A1F6-7D425DBEEBC5}")), "ModelGroupName", typeof(string));

    private static readonly ConstraintDefinition[] _definitions = [ModelGroupNameConstraint];

    /// <summary>
    /// Null for an id this version of the framework does not know.
    /// </summary>
    public static ConstraintDefinition? GetConstraintDefinition(ConstraintId id) =>
        _definitions.FirstOrDefault(d => d.Id == id);
}

/// <summary>
/// Answers which constraints a plug-in supports and with what values.
/// </summary>
public interface IProvideConstraintValues
{
    ValueTask<IReadOnlyList<ConstraintId>> GetConstraintsAsync(CancellationToken ct);

    ValueTask<IConstraintValue> GetConstraintValueAsync(ConstraintId constraintId, CancellationToken ct);
}
