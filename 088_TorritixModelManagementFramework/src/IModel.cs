/*
 * Remote model contract that StreamJsonRpc marshals by reference with CallScopedLifetime = false,
 * so a received proxy stays usable after the call that passed it returns. It offers a one-shot run
 * and a streaming run. It also offers constraint queries, either overall or per plugin, and
 * loading or load checks under a ConstraintSpec. The streaming run pushes results through an
 * IAsyncObserver instead of returning them.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware;

[RpcMarshalable(CallScopedLifetime = false)]
public interface IModel : IModelDescriptionProvider, IDisposable
{
    Task<ModelOutput> RunAsync(ModelInput input, ConstraintSpec constraints, string? traceId = null, CancellationToken ct = default);

    Task StreamAsync(ModelInput input, IAsyncObserver<ModelOutput> observer, ConstraintSpec constraints, string? traceId = null, CancellationToken ct = default);

    ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct);

    ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId, CancellationToken ct);
    
    ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId constraintId, CancellationToken ct);
    
    ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId, ConstraintId id, CancellationToken ct);

    ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct);

    ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct);

}
