/*
 * Declares the data hub client that sends events and messages as lists and gets a response object
 * back for each batch.
 */
using DataHub.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmDataHubV2ClientService
    {
        DataHubV2ResponseSendEvents SendEventsV2(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventDatas, string mandantToken, string? notificationExcludeConnectionId = null);
        /// <summary>
        /// Unlike the obsolete GetAllMessages, this takes an optional mandant token and a nullable
        /// latestOnly flag that defaults to false. A from and to time span can narrow the result,
        /// which comes back as a List rather than an array.
        /// </summary>
        List<DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string? mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null);
        DataHubV2ResponseSendMessages SendMessagesV2(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> sendMessageDataModels, string mandantToken);
    }
}
