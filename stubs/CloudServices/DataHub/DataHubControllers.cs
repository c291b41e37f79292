// Stand-in DataHub service: V1 (DataHub), V2 (DataHubV2) and the web app (DataHubWebApp). The TService variant of the
// clients calls the same routes with the same bodies.

using CloudServices.Common;
using DataHub.Service.NSwag;
using Microsoft.AspNetCore.Mvc;
using RENBETIX.Extensions.DataHub.Abstracts;

namespace CloudServices.DataHub
{
    public class DataHubController(DataHubState state) : StandInController
    {
        [HttpPost]
        public void SendEventV2(DataHubRequestSendEvent request)
            => state.Add(true, request.EventType, request.EventData, null, request.FromIdentityToken, request.MandantToken ?? CallerMandantToken, null);

        [HttpPost]
        public List<DataModel> GetAllMessagesV3(DataHubRequestGetAllMessages request)
            => state.Query(false, request.MessageType, request.FromIdentityToken, request.MandantToken ?? CallerMandantToken, request.MessageFrom, null, null, request.LatestOnly).Select(ToModel).ToList();

        internal static DataModel ToModel(DataHubState.Item item) => new() { Id = item.Id, Type = item.Type, Data = item.Data, Sended = item.Sended };
    }

    public class DataHubV2Controller(DataHubState state) : StandInController
    {
        /// <summary>The messages sent to the identity (FromIdentityToken names the identity that asks).</summary>
        [HttpPost]
        public List<DataModel> GetMessages(DataHubV2RequestGetMessages request)
            => state.Query(false, request.MessageType, request.FromIdentityToken, request.MandantToken ?? CallerMandantToken, request.MessageFrom, request.ZeitspanneVon, request.ZeitspanneBis, request.LatestOnly == true)
                .Select(DataHubController.ToModel).ToList();

        [HttpPost]
        public void SendMessages(DataHubV2RequestSendMessages request) => SendMessagesV2(request);

        [HttpPost]
        public DataHubV2ResponseSendMessages SendMessagesV2(DataHubV2RequestSendMessages request)
        {
            var data = request.MessageData ?? [];
            foreach (var m in data)
                state.Add(false, request.MessageType, m.Data, m.TimeStamp, request.ToIdentityToken, request.MandantToken, m.Tag);
            return new DataHubV2ResponseSendMessages { ReceivedMessagesCount = data.Count, ServerTimestamp = DateTimeOffset.UtcNow };
        }

        [HttpPost]
        public void SendEvents(DataHubV2RequestSendEvents request) => SendEventsV2(request);

        [HttpPost]
        public DataHubV2ResponseSendEvents SendEventsV2(DataHubV2RequestSendEvents request)
        {
            var data = request.EventData ?? [];
            foreach (var e in data)
                state.Add(true, request.EventType, e.Data, e.TimeStamp, request.FromIdentityToken, request.MandantToken, e.Tag);
            return new DataHubV2ResponseSendEvents { ReceivedEventsCount = data.Count, ServerTimestamp = DateTimeOffset.UtcNow };
        }

        [HttpPost]
        public List<DataModel> GetEvents(DataHubV2RequestGetEvents request)
            => state.Query(true, request.EventType, request.IdentityToken, request.MandantToken ?? CallerMandantToken, request.EventFrom, request.ZeitspanneVon, request.ZeitspanneBis, request.LatestOnly == true, request.Tags, request.NumberOfEvents)
                .Select(DataHubController.ToModel).ToList();
    }

    /// <summary>The web app's booking history: this stand-in keeps no bookings, so every search finds none.</summary>
    public class DataHubWebAppController : StandInController
    {
        [HttpPost]
        public List<BookingHistoryModel> GetLastBookings(DataHubWebAppRequestGetLastBookings request) => [];

        [HttpPost]
        public List<BookingHistoryModel> GetLastBookingsV2(DataHubWebAppRequestGetLastBookings request) => [];
    }
}
