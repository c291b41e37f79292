/*
 * Declares a data hub client that sends one event and gets messages as an array; messageFrom
 * defaults to null and latestOnly to false. The Obsolete attribute makes the compiler warn at each
 * use, and ITServiceDataHubV2ClientService declares list-based SendEvents and GetMessages.
 */
using DataHub.Service.TService.NSwag;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices
{
    [Obsolete]
    public interface ITServiceDataHubClientService
    {
        void SendEvent(string fromIdentityToken, string eventType, string eventData, string mandantToken);

        DataHub.Service.TService.NSwag.DataModel[] GetAllMessages(string fromIdentityToken, string messageType, string mandantToken, DateTime? messageFrom = null, bool latestOnly = false);
    }
}
