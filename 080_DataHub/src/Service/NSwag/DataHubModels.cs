// The generated request/response models of the DataHub service that the clients use (written by hand).

using System;
using System.Collections.Generic;

namespace DataHub.Service.NSwag
{
    /// <summary>A stored message or event.</summary>
    public partial class DataModel : RENBETIX.Extensions.DataHub.Abstracts.IDataHubModel
    {
        /// <summary>
        /// The same type comes back from GetMessages, GetEvents, GetMessage and GetEventById of
        /// DataHubV2ApiClient, and from GetAllMessagesV3 of DataHubApiClient.
        /// </summary>
        public Guid Id { get; set; }

        public string Type { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// A DateTimeOffset, so it keeps the offset it arrives with, unlike the DateTime filters of
        /// the requests.
        /// </summary>
        public DateTimeOffset Sended { get; set; }
    }

    public partial class DataHubSendEventsDataModel
    {
        /// <summary>
        /// Has the same shape as DataHubSendMessagesDataModel but is a separate type, so a list of
        /// one cannot be passed where a list of the other is expected.
        /// </summary>
        public string Data { get; set; }

        public DateTimeOffset TimeStamp { get; set; }

        public string Tag { get; set; }
    }

    public partial class DataHubSendMessagesDataModel
    {
        public string Data { get; set; }

        public DateTimeOffset TimeStamp { get; set; }

        public string Tag { get; set; }
    }

    public partial class DataHubRequestSendEvent
    {
        public string FromIdentityToken { get; set; }

        public string EventType { get; set; }

        /// <summary>
        /// Holds a single string per event; the V2 send requests carry a collection of data models
        /// instead.
        /// </summary>
        public string EventData { get; set; }

        public string MandantToken { get; set; }

        public string NotificationHubConnectionId { get; set; }
    }

    public partial class DataHubRequestGetAllMessages
    {
        public string FromIdentityToken { get; set; }

        public string MessageType { get; set; }

        /// <summary>
        /// DataHubClient fills this with messageFrom.ToUniversalTime(), so the value sent has Kind
        /// Utc.
        /// </summary>
        public DateTime? MessageFrom { get; set; }

        public string MandantToken { get; set; }

        /// <summary>
        /// Not nullable here, so false is sent when the field is not set; the V2 request uses bool?
        /// instead.
        /// </summary>
        public bool LatestOnly { get; set; }
    }

    public partial class DataHubV2RequestGetMessages
    {
        /// <summary>The identity the messages were sent to.</summary>
        public string FromIdentityToken { get; set; }

        public string MessageType { get; set; }

        /// <summary>Only messages sent after this (UTC).</summary>
        public DateTime? MessageFrom { get; set; }

        public string MandantToken { get; set; }

        /// <summary>
        /// DataHubV2Client passes its latestOnly argument (default false) through as it is, null
        /// included.
        /// </summary>
        public bool? LatestOnly { get; set; }

        /// <summary>
        /// Both bounds are converted to UTC by DataHubV2Client.GetMessages before they land here.
        /// </summary>
        public DateTime? ZeitspanneVon { get; set; }

        public DateTime? ZeitspanneBis { get; set; }
    }

    public partial class DataHubV2RequestSendMessages
    {
        public string ToIdentityToken { get; set; }

        public string MessageType { get; set; }

        /// <summary>
        /// Filled by reference from the caller's list in DataHubV2Client.SendMessages.
        /// </summary>
        public ICollection<DataHubSendMessagesDataModel> MessageData { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class DataHubV2RequestSendEvents
    {
        public string FromIdentityToken { get; set; }

        public string EventType { get; set; }

        public ICollection<DataHubSendEventsDataModel> EventData { get; set; }

        public string MandantToken { get; set; }

        /// <summary>The notification connection that is not told about these events.</summary>
        public string NotificationHubConnectionId { get; set; }
    }

    public partial class DataHubV2RequestGetEvents
    {
        public string EventType { get; set; }

        public DateTime? EventFrom { get; set; }

        /// <summary>
        /// Of the V2 get requests, only this one has NumberOfEvents and Tags.
        /// </summary>
        public int? NumberOfEvents { get; set; }

        public string MandantToken { get; set; }

        public bool? LatestOnly { get; set; }

        public string IdentityToken { get; set; }

        public ICollection<string> Tags { get; set; }

        public DateTime? ZeitspanneVon { get; set; }

        public DateTime? ZeitspanneBis { get; set; }
    }

    public partial class DataHubV2RequestGetStatistik
    {
        public string MandantToken { get; set; }

        /// <summary>
        /// These bounds are DateTimeOffset, unlike the DateTime fields of the get requests, so the
        /// instant they name does not depend on a UTC conversion.
        /// </summary>
        public DateTimeOffset SendedEarliest { get; set; }

        public DateTimeOffset SendedLatest { get; set; }
    }

    public partial class DataHubV2RequestGetStatistikDetails
    {
        public string MandantToken { get; set; }

        public string Type { get; set; }

        public string IdentityToken { get; set; }

        public DateTimeOffset SendedEarliest { get; set; }

        public DateTimeOffset SendedLatest { get; set; }
    }

    public partial class DataHubStatistikModel
    {
    }

    public partial class DataHubV2RequestGetEventById
    {
        /// <summary>
        /// Carries only an Id, while the request of GetMessage also carries a MandantToken.
        /// </summary>
        public Guid Id { get; set; }
    }

    public partial class DataHubV2RequestGetMessage
    {
        public Guid Id { get; set; }

        public string MandantToken { get; set; }
    }

    public partial class DataHubV2RequestCleanup
    {
        /// <summary>
        /// The body of CleanUpV2; the parameterless CleanUp posts null instead.
        /// </summary>
        public string MandantToken { get; set; }
    }

    public partial class DataHubV2ResponseSendEvents
    {
        /// <summary>
        /// Returned by SendEventsV2 and SendEventsV2Async; the plain SendEvents returns nothing.
        /// </summary>
        public int ReceivedEventsCount { get; set; }

        public DateTimeOffset ServerTimestamp { get; set; }
    }

    public partial class DataHubV2ResponseSendMessages
    {
        /// <summary>
        /// Returned only by SendMessagesV2.
        /// </summary>
        public int ReceivedMessagesCount { get; set; }

        public DateTimeOffset ServerTimestamp { get; set; }
    }

    public partial class DataHubWebAppRequestGetLastBookings
    {
        /// <summary>
        /// CreateRequest refuses an empty or whitespace value before this field is filled.
        /// </summary>
        public string MandantToken { get; set; }

        /// <summary>How far back to look.</summary>
        public TimeSpan SearchLastBooking { get; set; }

        /// <summary>Null: all persons.</summary>
        public ICollection<string> PersonTokens { get; set; }
    }
}
