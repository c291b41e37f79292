/*
 * Contract for reading application data, with each call cancellable. GetByIdAsync rejects a null
 * request.
 */
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using ZK.Client.Models.Application;

namespace ZK.Client.Interfaces.Clients
{
    public interface IApplicationApiClient
    {
        Task<ApplicationGetAllForGridResponseApiClientModel> GetAllForGridAsync(CancellationToken cancellationToken);
        Task<ApplicationGetAllResponseApiClientModel> GetAllAsync(CancellationToken cancellationToken);
        Task<ApplicationGetResponseApiClientModel> GetByIdAsync(ApplicationGetByIdRequestApiClientModel request, CancellationToken cancellationToken);
    }
}
