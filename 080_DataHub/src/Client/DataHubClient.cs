/*
 * Wraps DataHubApiClient so callers can pass plain arguments. The constructor checks the address
 * and token and sets them once on the inner client. Each method then packs its arguments into one
 * request object and posts it through that client. Times go out in UTC, and the message collection
 * comes back as an array, or as null.
 */
using System;
using System.Linq;
using System.Net.Http;
using DataHub.Service.NSwag;

namespace DataHub.Client
{
    /// <summary>
    /// DataHub V1: sends one event as string and reads the messages of a type. <see cref="DataHubV2Client"/> is its successor.
    /// </summary>
    public class DataHubClient
    {
        /// <summary>
        /// Holds the token, the JWT flag and the base URL set in the constructor; every call of
        /// this wrapper goes through it.
        /// </summary>
        private readonly DataHubApiClient _Client;

        public DataHubClient(Uri connectionDataHubService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionDataHubService == null)
                throw new ArgumentNullException(nameof(connectionDataHubService));
            // A token of only spaces is refused here too, with ArgumentNullException even though
            // it is not null.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new DataHubApiClient(httpClient)
            {
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT,
                BaseUrl = connectionDataHubService.ToString()
            };
        }

        public void SendEventV2(string fromIdentityToken, string eventType, string eventData, string mandantToken, string notificationHubClientId = null)
        {
            _Client.SendEventV2(new DataHubRequestSendEvent
            {
                FromIdentityToken = fromIdentityToken,
                EventType = eventType,
                EventData = eventData,
                MandantToken = mandantToken,
                NotificationHubConnectionId = notificationHubClientId
            });
        }

        /// <summary>messageFrom is sent as UTC, as by <see cref="DataHubV2Client"/>.</summary>
        public DataModel[] GetAllMessagesV3(string fromIdentityToken, string messageType, DateTime? messageFrom, string mandantToken, bool latestOnly)
        {
            // A messageFrom of Kind Local or Unspecified is shifted to UTC, for example 10:00
            // local at UTC+2 becomes 08:00 UTC, while Kind Utc is sent unchanged; a null
            // collection stays null through ?.ToArray().
            return _Client.GetAllMessagesV3(new DataHubRequestGetAllMessages
            {
                FromIdentityToken = fromIdentityToken,
                MessageType = messageType,
                MessageFrom = messageFrom?.ToUniversalTime(),
                MandantToken = mandantToken,
                LatestOnly = latestOnly
            })?.ToArray();
        }
    }
}
