/*
 * Thin wrapper, marked obsolete, over DataHubClient that sends one event or fetches all messages
 * of a type. Both methods throw ArgumentNullException for a blank identity token, type or mandant
 * token, then forward the call to SendEventV2 or GetAllMessagesV3 and return the client's result
 * unchanged.
 */
using DataHub.Client;
using DataHub.Service.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    [Obsolete]
    public class IdmDataHubClientService : IIdmDataHubClientService
    {
        private readonly DataHubClient _DataHubClient;
        public IdmDataHubClientService(DataHubClient dhClient)
        {
            _DataHubClient = dhClient ?? throw new ArgumentNullException(nameof(dhClient));
        }

        #region Public Methods

        /// <summary>
        /// eventData is not checked, so null or empty event data is passed through as given; the
        /// last argument of SendEventV2 is always null here.
        /// </summary>
        public void SendEvent(string fromIdentityToken, string eventType, string eventData, string mandantToken)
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

            _DataHubClient.SendEventV2(fromIdentityToken, eventType, eventData, mandantToken, null);
        }

        /// <summary>
        /// Null messageFrom and false latestOnly are forwarded unchanged. messageFrom moves ahead
        /// of mandantToken in the GetAllMessagesV3 call, so keep that argument order when editing.
        /// </summary>
        public DataModel[] GetAllMessages(string fromIdentityToken, string messageType, string mandantToken, DateTime? messageFrom = null, bool latestOnly = false)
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

            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            return _DataHubClient.GetAllMessagesV3(fromIdentityToken, messageType, messageFrom, mandantToken, latestOnly);
        }

        #endregion
    }
}
