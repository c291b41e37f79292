/*
 * Lets a caller fetch a model's descriptor asynchronously, with cancellation, through one method.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelDescriptionProvider
    {
        ValueTask<ModelDescriptor> GetModelDescriptorAsync(CancellationToken ct);
    }
}
