/*
 * Service contract that user processes call on the agent's host: they register and unregister by
 * session id, ping, and report completed requests. Sessions are required, callbacks go through
 * IUserServiceClient, and every call waits for the host's reply.
 */
using System;
using System.ServiceModel;
using DaldeLix.UserProcess;

namespace DaldeLix.Common.Services
{
    [ServiceContract(Namespace = "DaldeLix.Common.Services", CallbackContract = typeof(IUserServiceClient), SessionMode = SessionMode.Required)]
    public interface IUserServiceHost
    {
        [OperationContract(IsOneWay = false)]
        void OnRequestComplete(UserProcessRequest request, object o, Guid pluginId, int cmd);

        [OperationContract(IsOneWay = false)]
        bool Ping(int sessionId);

        [OperationContract(IsOneWay = false)]
        void RegisterClient(int sessionId);

        [OperationContract(IsOneWay = false)]
        void UnregisterClient(int sessionId);
    }
}
