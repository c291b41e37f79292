/*
 * Callbacks the host makes on a connected user process; both are one-way, so the host does not
 * wait for them.
 */
using System.ServiceModel;
using DaldeLix.UserProcess;

namespace DaldeLix.Common.Services
{
    [ServiceContract]
    public interface IUserServiceClient
    {
        [OperationContract(IsOneWay = true)]
        void ProcessRequest(UserProcessRequest request, UserProcessRequestData requestData);

        [OperationContract(IsOneWay = true)]
        void OnStop();
    }
}
