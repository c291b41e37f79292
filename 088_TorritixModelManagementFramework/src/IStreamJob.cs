/*
 * Defines a job that receives outputs one at a time through OnNextAsync; being call-scoped, its
 * JSON-RPC proxy is valid only during the call it was passed in.
 */
using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware
{
    [RpcMarshalable(CallScopedLifetime = true, IsOptional = true)]
    public interface IStreamJob : IJob, IDisposable
    {
        ValueTask OnNextAsync(ModelOutput output);
    }
}
