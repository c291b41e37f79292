/*
 * IJobHandler takes jobs asynchronously under a cancellation token, and through ModelIdentifiers
 * it lists the models it serves as a read-only list.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public interface IJobHandler
{
    IReadOnlyList<ModelIdentifier> ModelIdentifiers { get; }
    Task HandleAsync(IJob job, CancellationToken ct);
}
