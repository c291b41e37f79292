/*
 * Presents an IModelPlugin as an IModel. RunAsync wraps the input in a hot RunJob that asks for
 * exactly the version of the plug-in's first model descriptor, hands it to the plug-in and waits
 * for the job's own result. Constraint and load queries are forwarded to the plug-in, while
 * streaming and listing constraint values are not supported.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// The serving side of a model plug-in as its agent publishes it to other processes: each call
/// becomes a job of the plug-in, for the first model interface the plug-in describes.
/// </summary>
public sealed class PluginModel(IModelPlugin plugin) : IModel
{
    public async Task<ModelOutput> RunAsync(ModelInput input, ConstraintSpec constraints, string traceId = null, CancellationToken ct = default)
    {
        // The descriptor is fetched on every call; a plug-in with no descriptors makes the [0]
        // index throw.
        var descriptor = await GetModelDescriptorAsync(ct);
        // A null spec becomes an empty one, and MatchExact pins the job to the version this
        // plug-in describes.
        var details = new JobDetails(JobTemperature.Hot, descriptor.ModelId, descriptor.Version, VersionResolutionBehavior.MatchExact, constraints ?? ConstraintSpec.Empty(), traceId);
        var job = RunJob.CreateJob(details, input);
        // The output comes from the job, not from this call, so the job is awaited after it is
        // handed over.
        await plugin.RunJobAsync(job, ct);
        return await job.WaitForCompletionAsync(ct);
    }

    public async ValueTask<ModelDescriptor> GetModelDescriptorAsync(CancellationToken ct) =>
        (await plugin.GetModelPluginInfoAsync(ct)).ModelDescriptors.Descriptors[0];

    public Task StreamAsync(ModelInput input, IAsyncObserver<ModelOutput> observer, ConstraintSpec constraints, string traceId = null, CancellationToken ct = default) => throw new NotSupportedException();

    public ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(CancellationToken ct) => plugin.GetConstraintsAsync(ct);

    /// <summary>
    /// This wrapper stands for a single plug-in, so the answer is that plug-in's own constraint
    /// list.
    /// </summary>
    public ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId, CancellationToken ct) => plugin.GetConstraintsAsync(ct);

    public ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ConstraintId constraintId, CancellationToken ct) => throw new NotSupportedException();

    public ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId, ConstraintId id, CancellationToken ct) => plugin.GetConstraintValueAsync(id, ct);

    /// <summary>
    /// The constraints do not affect loading; the plug-in's InitializeAsync task is wrapped as the
    /// ValueTask.
    /// </summary>
    public ValueTask LoadModelAsync(ConstraintSpec constraints, CancellationToken ct) => new(plugin.InitializeAsync(ct));

    /// <summary>
    /// The model counts as loaded only while the plug-in's current condition is a
    /// ModelInitializedCondition; any other condition reads as not loaded.
    /// </summary>
    public async ValueTask<bool> IsLoadedAsync(ConstraintSpec constraints, CancellationToken ct) => await plugin.CurrentConditionAsync() is ModelInitializedCondition;

    public void Dispose()
    {
    }
}
