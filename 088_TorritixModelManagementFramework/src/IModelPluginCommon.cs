/*
 * Gathers what model plugins share: job processing, self-description and constraint values from
 * the bases, plus initialize, uninitialize and core-version calls.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelPluginCommon : IJobProcessor, IModelPluginDescription, IProvideConstraintValues
    {
        Task InitializeAsync(CancellationToken ct);

        Task UninitializeAsync(CancellationToken ct);

        Task<Version> GetCoreVersionAsync(CancellationToken ct);
    }
}
