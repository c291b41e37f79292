/*
 * Declares the single lookup that maps a ServiceCacheTokenEnum value to a ServiceCacheResolveModel
 * describing that service.
 */
using RENBETIX.Extensions.ServiceCore.Abstracts.Enums;
using RENBETIX.Extensions.ServiceCore.Abstracts.Models;

namespace RENBETIX.Extensions.ServiceCore.Abstracts.Interfaces
{
    public interface IServiceCacheResolveHandler
    {
        ServiceCacheResolveModel ResolveService(ServiceCacheTokenEnum serviceCacheToken);
    }
}
