using System.Threading;
using System.Threading.Tasks;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces
{
    /// <summary>
    /// An implementation fills the service cache.
    /// </summary>
    public interface IServiceCacheFillHandler
    {
        /// <summary>
        /// Sync services onto cache
        /// </summary>
        Task<bool> FillAsync(string serviceCacheFile ,CancellationToken cancellationToken);
    }
}
