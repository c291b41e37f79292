/*
 * Front for jobs and model queries: it accepts cancellable jobs and answers descriptor,
 * supported-constraint, constraint-value and is-loaded questions. Models are addressed either by
 * id, interface version and version-resolution behavior, or directly by plugin id.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IRuntimeOrchestrator
    {
        Task SubmitJobAsync(ICancellableJob job, CancellationToken ct);

        ValueTask<ModelDescriptor> GetModelDescriptorAsync(ModelId modelId,
                                                           InterfaceVersion version,
                                                           VersionResolutionBehavior versionResolutionBehavior,
                                                           CancellationToken ct);

        /// <summary>
        /// Model-addressed lookups take the same id, version and resolution-behavior triple as
        /// IModelManager.GetModelAsync.
        /// </summary>
        ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsAsync(ModelId modelId,
                                                                            InterfaceVersion version,
                                                                            VersionResolutionBehavior versionResolutionBehavior,
                                                                            CancellationToken ct);

        ValueTask<IReadOnlyList<ConstraintId>> GetSupportedConstraintsByPluginIdAsync(PluginId pluginId,
                                                                                      CancellationToken ct);

        /// <summary>
        /// The model-addressed form returns a list, while GetConstraintValueByPluginIdAsync, keyed
        /// by one plugin id, returns a single value.
        /// </summary>
        ValueTask<IReadOnlyList<IConstraintValue>> GetConstraintValuesAsync(ModelId modelId,
                                                                            InterfaceVersion version,
                                                                            VersionResolutionBehavior versionResolutionBehavior,
                                                                            ConstraintId constraintId,
                                                                            CancellationToken ct);

        ValueTask<IConstraintValue> GetConstraintValueByPluginIdAsync(PluginId pluginId,
                                                                      ConstraintId id,
                                                                      CancellationToken ct);

        /// <summary>
        /// Unlike the other queries, this one also takes a ConstraintSpec, so the answer is tied to
        /// the constraints requested and not only to the model.
        /// </summary>
        ValueTask<bool> IsLoadedAsync(ModelId modelId,
                                      InterfaceVersion version,
                                      VersionResolutionBehavior versionResolutionBehavior,
                                      ConstraintSpec constraints,
                                      CancellationToken ct);
    }
}
