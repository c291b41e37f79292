using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// What every model interface offers besides running: its constraints and loading.
/// </summary>
public interface IModelInterface : IDisposable
{
    ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct);

    ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId id, CancellationToken ct);

    ValueTask LoadModelAsync(CancellationToken ct);

    ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct);

    ValueTask<bool> IsLoadedAsync(CancellationToken ct);

    ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct);
}

/// <summary>
/// A model that answers each input with one output. A model interface derives from it and carries
/// a <see cref="ModelInterfaceAttribute"/>.
/// </summary>
public interface IRunModel<TInput, TOutput> : IModelInterface
    where TInput : class, IInput
    where TOutput : class, IOutput
{
    ModelDescriptor ModelDescriptor { get; }

    Task<TOutput> RunAsync(TInput inputs, string? traceId, CancellationToken ct);

    Task<TOutput> RunAsync(TInput inputs, ConstraintSpec constraints, string? traceId, CancellationToken ct);
}

/// <summary>
/// A model that answers an input with a stream of outputs, handed to the callback one by one and
/// closed by a completed result.
/// </summary>
public interface IStreamModel<TInput, TOutput> : IModelInterface
    where TInput : class, IInput
    where TOutput : class, IOutput
{
    ModelDescriptor ModelDescriptor { get; }

    Task StreamAsync(TInput inputs, Action<StreamResult<TOutput>> callback, string? traceId, CancellationToken ct);

    Task StreamAsync(TInput inputs, Func<StreamResult<TOutput>, Task> callback, string? traceId, CancellationToken ct);

    Task StreamAsync(TInput inputs, Action<StreamResult<TOutput>> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct);

    Task StreamAsync(TInput inputs, Func<StreamResult<TOutput>, Task> callback, ConstraintSpec constraints, string? traceId, CancellationToken ct);
}

/// <summary>
/// One step of a stream: an output, an error, or the completion.
/// </summary>
public record StreamResult<T>(T? Output, Exception? Error, bool Completed) where T : class, IOutput;

public static class StreamResult
{
    public static StreamResult<T> Next<T>(T output) where T : class, IOutput => new(output, null, false);

    public static StreamResult<T> Error<T>(Exception error) where T : class, IOutput => new(null, error, false);

    public static StreamResult<T> Completed<T>() where T : class, IOutput => new(null, null, true);
}

/// <summary>
/// Marks an interface as a model interface with its id and version, e.g.
/// [ModelInterface("{...}", "1.0")].
/// </summary>
[AttributeUsage(AttributeTargets.Interface)]
public class ModelInterfaceAttribute(string modelId, string version) : Attribute
{
    public ModelId ModelId { get; } = ModelId.From(Guid.Parse(modelId));

    public InterfaceVersion Version { get; } = InterfaceVersion.Parse(version);
}

/// <summary>
/// Marks a model interface as a capability contract that models of several groups may serve.
/// </summary>
[AttributeUsage(AttributeTargets.Interface)]
public class CapabilityContractAttribute : Attribute;

/// <summary>
/// Declares a model interface that a model plug-in serves.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class ModelAttribute(Type @interface) : Attribute
{
    public Type Interface { get; } = @interface;
}

public class ModelAttribute<T>() : ModelAttribute(typeof(T)) where T : IModelInterface;

/// <summary>
/// A model interface in a given version.
/// </summary>
public record ModelIdentifier(ModelId ModelId, InterfaceVersion Version)
{
    public static ModelIdentifier FromInterface<T>() => FromInterface(typeof(T));

    public static ModelIdentifier FromInterface(Type type)
    {
        var attr = (ModelInterfaceAttribute?)Attribute.GetCustomAttribute(type, typeof(ModelInterfaceAttribute))
                   ?? throw new ArgumentException($"{type.Name} has no {nameof(ModelInterfaceAttribute)}");
        return new(attr.ModelId, attr.Version);
    }
}

/// <summary>
/// A model interface that a plug-in depends on.
/// </summary>
public record ModelDependencyIdentifier(ModelId ModelId, InterfaceVersion Version);

/// <summary>
/// Describes a model interface as a plug-in serves it.
/// </summary>
public record ModelDescriptor(string Name, ModelId ModelId, InterfaceVersion Version, ModelKind[] SupportedModelKind);

/// <summary>
/// The descriptors of all model interfaces a plug-in serves.
/// </summary>
public record ModelDescriptors(IReadOnlyList<ModelDescriptor> Descriptors)
{
    public ModelDescriptors(Dictionary<ModelIdentifier, ModelDescriptor> descriptors) : this(descriptors.Values.ToList())
    {
    }
}

/// <summary>
/// The hardware a model plug-in is built to run on.
/// </summary>
public interface IOptimizationTarget;

public record CpuOptimizationTarget : IOptimizationTarget;

/// <summary>
/// Identity and description of a model plug-in.
/// </summary>
public record ModelPluginInfo(PluginId PluginId, Version Version, string Name, IOptimizationTarget OptimizationTarget, ModelDescriptors ModelDescriptors);

/// <summary>
/// A runtime (ONNX Runtime, OpenVINO GenAI, ...) offered to model plug-ins as a plug-in itself.
/// </summary>
public interface IRuntimeProvider
{
    PluginId PluginId { get; }

    string Name { get; }

    Version PluginVersion { get; }

    string ProviderName { get; }

    Version ProviderVersion { get; }
}
