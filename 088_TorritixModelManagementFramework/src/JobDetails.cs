/*
 * Immutable record describing one job: its id, temperature, model, interface version, version
 * resolution behaviour and constraints. When an optional trace id is passed, it is parsed into the
 * job id; otherwise a fresh id is made from a new GUID.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware;

public record JobDetails
{
    public JobDetails(JobTemperature temperature, ModelId modelId, InterfaceVersion version, VersionResolutionBehavior versionResolutionBehavior, ConstraintSpec constraints, string? traceId = null)
        : this(traceId != null ? JobId.Parse(traceId) : JobId.FromNewGuid(), temperature, modelId, version, versionResolutionBehavior, constraints)
    { }

    /// <summary>
    /// Newtonsoft.Json deserialises through this private constructor, matching parameters to
    /// properties by name, so a stored id is restored rather than regenerated.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private JobDetails(JobId id, JobTemperature temperature, ModelId modelId, InterfaceVersion version, VersionResolutionBehavior versionResolutionBehavior, ConstraintSpec constraints)
    {
        Id = id;
        Temperature = temperature;
        ModelId = modelId;
        Version = version;
        VersionResolutionBehavior = versionResolutionBehavior;
        Constraints = constraints;
    }

    public JobId Id { get; }

    public JobTemperature Temperature { get; }

    public ModelId ModelId { get; }

    public InterfaceVersion Version { get; }

    public VersionResolutionBehavior VersionResolutionBehavior { get; }

    public ConstraintSpec Constraints { get; }

    /// <summary>
    /// Takes 14 characters starting at index 1 of the id's text, so that text must be at least 15
    /// characters long.
    /// </summary>
    public string ShortId => Id.Value.ToString().Substring(1, 14);
}
