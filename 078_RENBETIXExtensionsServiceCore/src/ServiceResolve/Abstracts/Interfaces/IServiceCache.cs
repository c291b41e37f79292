/*
 * Declares a store of ServiceModel entries keyed by service token string, with lookup by token or
 * by category, add-or-update and removal.
 */
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces
{
    public interface IServiceCache
    {
        ServiceModel Get(string serviceToken);

        ServiceModel[] GetByCategory(string category);

        void AddOrUpdate(ServiceModel model);

        void Remove(string serviceToken);
    }
}
