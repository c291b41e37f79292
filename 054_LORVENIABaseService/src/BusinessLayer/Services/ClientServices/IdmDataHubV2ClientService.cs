/*
 * Validates arguments and forwards them to an injected DataHubV2Client to read messages, send
 * events and send messages. No state is held beyond the client reference, and each call returns
 * the client's result unchanged. Required strings are rejected with ArgumentNullException when
 * null, empty or whitespace. List arguments are rejected only when null, so an empty list still
 * reaches the client.
 */
using DataHub.Client;
using DataHub.Service.NSwag;
using System;
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{

    public class IdmDataHubV2ClientService : IIdmDataHubV2ClientService
    {

        #region Private Members

        private readonly DataHubV2Client _DataHubClient;

        #endregion

        #region DI Constructor

        /// <summary>
        /// A null client fails here, at construction, rather than on the first call.
        /// </summary>
        public IdmDataHubV2ClientService(DataHubV2Client dhClient)
        {
            _DataHubClient = dhClient ?? throw new ArgumentNullException(nameof(dhClient));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only fromIdentityToken and messageType are required; every other argument, including a
        /// null latestOnly, is forwarded untouched, and the returned list is whatever the client
        /// returns.
        /// </summary>
        public List<DataModel> GetMessages(string fromIdentityToken, string messageType, DateTime? messageFrom = null, string mandantToken = null, bool? latestOnly = false, DateTime? zeitspanneVon = null, DateTime? zeitspanneBis = null)
        {
            if (_DataHubClient == null)
            {
                throw new ArgumentNullException(nameof(_DataHubClient));
            }

            if (string.IsNullOrWhiteSpace(fromIdentityToken))
            {
                throw new ArgumentNullException(nameof(fromIdentityToken));
            }

            if (string.IsNullOrWhiteSpace(messageType))
            {
                throw new ArgumentNullException(nameof(messageType));
            }

            // zeitspanneVon and zeitspanneBis are passed on to the client as given.
            // mandantToken is optional here, unlike in the send
            // methods.
            return _DataHubClient.GetMessages(fromIdentityToken, messageType, messageFrom, mandantToken, latestOnly, zeitspanneVon, zeitspanneBis);
        }

        /// <summary>
        /// Sending needs a mandant token, unlike reading; notificationExcludeConnectionId may be
        /// null and is passed to the client as given.
        /// </summary>
        public DataHubV2ResponseSendEvents SendEventsV2(string fromIdentityToken, string eventType, List<DataHubSendEventsDataModel> eventDataModels, string mandantToken, string notificationExcludeConnectionId = null)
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

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            // The list is checked after the strings, so when several arguments are missing the
            // exception names the first failing string argument.
            if (eventDataModels == null)
            {
                throw new ArgumentNullException(nameof(eventDataModels));
            }

            return _DataHubClient.SendEventsV2(fromIdentityToken, eventType, eventDataModels, mandantToken, notificationExcludeConnectionId);
        }

        /// <summary>
        /// Addresses a recipient through toIdentityToken rather than a sender token. Validation
        /// follows the same order as SendEventsV2: token, type, mandant token, then the list.
        /// </summary>
        public DataHubV2ResponseSendMessages SendMessagesV2(string toIdentityToken, string messageType, List<DataHubSendMessagesDataModel> sendMessageDataModels, string mandantToken)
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

            if (sendMessageDataModels == null)
            {
                throw new ArgumentNullException(nameof(sendMessageDataModels));
            }

            return _DataHubClient.SendMessagesV2(toIdentityToken, messageType, sendMessageDataModels, mandantToken);
        }

        #endregion
    }
}
