/*
 * Cancellable request-cache cleanup, implemented by OidcClient over the generated OIDC client.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Authentication.Client.Interfaces
{
    public interface IOidcClient
    {
        Task CleanUpRequestCacheAsync(CancellationToken cancellationToken);
    }
}
