/*
 * Describes a job queue manager bound to one model plugin: it exposes that plugin and its info,
 * accepts cancellable jobs, is started asynchronously, reports state and constraint values, and is
 * disposable.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelJobQueueManager : IModelState, IProvideConstraintValues, IDisposable
    {
        ModelJobQueueManagerId ManagerId { get; }

        IModelPlugin Model { get; }

        ModelPluginInfo ModelPluginInfo { get; }

        Task SubmitJobAsync(ICancellableJob job, CancellationToken ct);

        Task StartAsync(CancellationToken ct);
    }
}
