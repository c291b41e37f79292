using Vogen;

namespace Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

// Value objects that keep the framework's ids apart by type. Vogen generates From, Value, Parse,
// equality and the JSON converters that carry them over StreamJsonRpc.

/// <summary>Identifies a plug-in (the GUID of its PluginAttribute).</summary>
[ValueObject<Guid>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct PluginId;

/// <summary>Identifies a model interface (the GUID of its ModelInterfaceAttribute).</summary>
[ValueObject<Guid>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct ModelId;

/// <summary>Identifies a constraint kind, e.g. the model group name.</summary>
[ValueObject<Guid>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct ConstraintId;

/// <summary>Identifies one job; a trace id becomes the job id.</summary>
[ValueObject<Guid>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct JobId
{
    public static JobId FromNewGuid() => From(Guid.NewGuid());
}

/// <summary>Identifies the job queue manager of one model plug-in.</summary>
[ValueObject<Guid>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct ModelJobQueueManagerId;
