/*
 * Lets a plugin report its ModelPluginInfo; ValueTask allows completing synchronously without
 * allocating a Task.
 */
namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelPluginDescription
    {
        ValueTask<ModelPluginInfo> GetModelPluginInfoAsync(CancellationToken ct);
    }
}
