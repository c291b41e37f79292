/*
 * Returns a model asynchronously, looked up by model id and interface version, with the caller
 * also passing a version-resolution behavior.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelManager
    {
        Task<IModel> GetModelAsync(ModelId modelId, InterfaceVersion version, VersionResolutionBehavior versionResolutionBehavior, CancellationToken ct);
    }
}
