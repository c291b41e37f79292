/*
 * Wraps a DataHubV2Client to fetch messages and to send events and messages, checking required
 * arguments before each call is forwarded. Identity tokens and message or event types must be
 * non-blank; sending also requires a non-blank mandant token and a non-null list, while
 * GetMessages leaves the mandant token and time filters optional. A failed check raises
 * ArgumentNullException before the client is contacted, naming the first parameter that fails, and
 * results and exceptions from the client pass through unchanged.
 */
using DataHub.Client.TService;
using DataHub.Service.TService.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using System;
using System.Collections.Generic;

namespace LORVENIA.Base.Service.BusinessLayer.Services.TService.ClientServices
{
    public class TServiceDataHubV2ClientService : ITServiceDataHubV2ClientService
    {
        private readonly DataHubV2Client _DataHubClient;

        public TServiceDataHubV2ClientService(DataHubV2Client dhClient)
        {
            // The client is fixed at construction; a null one is rejected here.
            _DataHubClient = dhClient ?? throw new ArgumentNullException(nameof(dhClient));
        }

        public List<DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            if (_DataHubClient == null)
            {
                throw new ArgumentNullException(nameof(_DataHubClient));
            }

            // IsNullOrWhiteSpace also rejects strings of only spaces, which are reported as
            // ArgumentNullException just like null.
            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            // Optional filters are passed by name so each reaches the matching client parameter;
            // latestOnly defaults to false, not null.
            return _DataHubClient.GetMessages(fromIdentityToken, messageType, messageFrom: messageFrom, mandantToken: mandantToken, latestOnly: latestOnly, zeitspanneVon: zeitspanneVon, zeitspanneBis: zeitspanneBis);
        }

        public void SendEvents(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventDataModels, string mandantToken, string notificationExcludeConnectionId = null)
        {
            if (_DataHubClient == null)
            {
                throw new ArgumentNullException(nameof(_DataHubClient));
            }

            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(eventType))
            {
                throw new ArgumentNullException(nameof(eventType));
            }

            // Unlike GetMessages, sending needs a mandant token.
            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            // An empty list passes this check; only null is rejected.
            if (eventDataModels == null)
            {
                throw new ArgumentNullException(nameof(eventDataModels));
            }

            // notificationExcludeConnectionId is handed on as given, null by default.
            _DataHubClient.SendEvents(fromIdentityToken, eventType, eventDataModels, mandantToken, notificationExcludeConnectionId: notificationExcludeConnectionId);
        }

        /// <summary>
        /// Same checks as SendEvents, but addressed to a target identity token and with no
        /// connection to exclude.
        /// </summary>
        public void SendMessages(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> messageDataModels, string mandantToken)
        {
            if (_DataHubClient == null)
            {
                throw new ArgumentNullException(nameof(_DataHubClient));
            }

            if (string.IsNullOrWhiteSpace(toIdentityToken))
            {
                throw new ArgumentNullException(nameof(toIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            if (messageDataModels == null)
            {
                throw new ArgumentNullException(nameof(messageDataModels));
            }

            _DataHubClient.SendMessages(toIdentityToken, messageType, messageDataModels, mandantToken);
        }
    }
}
