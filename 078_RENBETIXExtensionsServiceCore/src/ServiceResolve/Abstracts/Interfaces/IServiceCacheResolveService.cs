/*
 * Declares a service-resolution contract: prefetching, as a cancellable task or a blocking call,
 * and lookups mapping a service token to one model or a category token to several.
 */
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Enums;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models;
using System.Threading;
using System.Threading.Tasks;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces
{
	public interface IServiceCacheResolveService
	{
        Task PrefetchServicesAsync(CancellationToken cancellationToken);
        void PrefetchServices();
        ServiceResolveResponseModel ResolveService(ServiceTokenEnum serviceToken);
        ServiceResolveByCategoryResponseModel ResolveServicesByCategory(ServiceCategoryTokenEnum serviceToken);
    }
}
