/*
 * Async observer contract that StreamJsonRpc marshals across the connection by reference.
 */
using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware;

[RpcMarshalable]
public interface IAsyncObserver<in T> : IDisposable
{
    Task OnCompletedAsync();
    Task OnErrorAsync(Exception error);
    Task OnNextAsync(T value);
}
