/*
 * Declares two asynchronous queries, for known endpoints and for service endpoints, each returning
 * a response model that wraps a ServiceModel array.
 */
using System.Threading.Tasks;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces
{
    public interface IEndpointsGetHandler
    {
        Task<EndpointsGetKnownEndpointsResponseDomainModel> GetKnownEndpoints();
        Task<EndpointsGetServiceEndpointsResponseDomainModel> GetServiceEndpoints();
    }
}
