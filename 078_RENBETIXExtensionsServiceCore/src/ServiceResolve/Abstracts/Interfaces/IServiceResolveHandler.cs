/*
 * Declares asynchronous resolution of service endpoints and known endpoints, plus a synchronous
 * lookup that returns one ServiceModel by token.
 */
using System.Threading.Tasks;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces
{
    public interface IServiceResolveHandler
    {
        Task TryResolveServiceEndpoints();
        Task ResolveKnownEndpoints();
        ServiceModel ResolveByToken(string serviceToken);
    }
}
