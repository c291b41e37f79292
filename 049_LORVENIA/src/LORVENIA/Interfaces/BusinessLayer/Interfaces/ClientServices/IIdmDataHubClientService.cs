/*
 * Declares a data hub client that is marked obsolete without a message. It sends one event as a
 * string and reads the messages of one type, optionally from a given time on or only the latest.
 */
using DataHub.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    [Obsolete]
    public interface IIdmDataHubClientService
    {
        void SendEvent(string fromIdentityToken, string eventType, string eventData, string mandantToken);
        DataModel[] GetAllMessages(string fromIdentityToken, string messageType, string mandantToken, DateTime? messageFrom = null, bool latestOnly = false);
    }
}
