/*
 * Defines a job that is handed its ModelOutput through a success callback.
 */
using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware
{
    [RpcMarshalable(CallScopedLifetime = true, IsOptional = true)]
    public interface IRunJob : IJob, IDisposable
    {
        ValueTask OnSuccessAsync(ModelOutput output);
    }
}
