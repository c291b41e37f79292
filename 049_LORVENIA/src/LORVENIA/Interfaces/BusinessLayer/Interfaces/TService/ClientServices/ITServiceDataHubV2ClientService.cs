/*
 * Declares a data hub client that sends events in batches, reads messages, and sends messages to a
 * given identity token. Lists carry the payloads in both directions, and each call takes a mandant
 * token.
 */
using DataHub.Service.TService.NSwag;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices
{
    public interface ITServiceDataHubV2ClientService
    {
        /// <summary>
        /// notificationExcludeConnectionId is optional and defaults to null.
        /// </summary>
        void SendEvents(string fromIdentityToken, string eventType, List<DataHub.Service.TService.NSwag.DataHubSendEventsDataModel> eventDatas, string mandantToken, string notificationExcludeConnectionId = null);

        /// <summary>
        /// Every parameter after messageType is optional: mandantToken defaults to null here,
        /// unlike in the two send calls. latestOnly is a nullable bool defaulting to false, and
        /// zeitspanneVon and zeitspanneBis default to null.
        /// </summary>
        List<DataHub.Service.TService.NSwag.DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null);

        void SendMessages(string toIdentityToken, string messageType, List<DataHub.Service.TService.NSwag.DataHubSendMessagesDataModel> sendMessageDataModels, string mandantToken);
    }
}
