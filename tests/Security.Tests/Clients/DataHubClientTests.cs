/*
 * Drives the DataHub clients over HTTP against the CloudServicesFixture host, and each test first
 * signs in a user and passes that JWT with the isJwt flag set. Events are sent per identity and
 * type and then read back, filtered by identity, tag, latest-only and count. Messages to a device
 * are read back by time bounds through the V2, V3 and TService clients. The web app client must
 * return an empty booking list and report an unknown base path as 404. The fixture is shared by
 * the class, so stored data outlives a test, and each test uses its own device identities.
 */
using System.Net;
using DataHub.Client;
using DataHub.Service.NSwag;
using RENBETIX.Extensions.DataHub.Abstracts;
using TService = DataHub.Client.TService;
using TServiceModels = DataHub.Service.TService.NSwag;

namespace Security.Tests.Clients
{
    /// <summary>
    /// The DataHub clients (V2, V1, the TService variant, the web app) against the stand-in's message and event store.
    /// </summary>
#pragma warning disable CS0618 // the devices use the obsolete (Uri, HttpClient, token, isJwt) constructors
    public class DataHubClientTests(CloudServicesFixture cloud) : IClassFixture<CloudServicesFixture>
    {
        private const string Mandant = CloudServicesFixture.MandantToken;

        /// <summary>
        /// All clients share the fixture's HttpClient; the final true marks the token as a JWT.
        /// </summary>
        private DataHubV2Client V2(string jwt) => new(cloud.BaseUri, cloud.Http, jwt, true);

        private static DataHubSendEventsDataModel Event(string data, string tag, DateTimeOffset at) => new() { Data = data, Tag = tag, TimeStamp = at };

        [Fact]
        public void SentEventsComeBackByIdentityTypeTagAndCount()
        {
            var client = V2(cloud.SignInUser());
            // The second DEVICE-1 event is one minute after t0, which makes it both the only wlan
            // event and the latest one.
            var t0 = DateTimeOffset.UtcNow.AddMinutes(-10);
            var response = client.SendEventsV2("DEVICE-1", "HeartbeatModel", [Event("{\"n\":1}", "lan", t0), Event("{\"n\":2}", "wlan", t0.AddMinutes(1))], Mandant);
            client.SendEventsV2("DEVICE-2", "HeartbeatModel", [Event("{\"n\":3}", "lan", t0)], Mandant);

            // ReceivedEventsCount counts only the events of this call, 2, and not the event sent
            // for DEVICE-2 afterwards.
            Assert.Equal(2, response.ReceivedEventsCount);
            // Events come back oldest first, in the order of their timestamps.
            Assert.Equal(["{\"n\":1}", "{\"n\":2}"], client.GetEvents("HeartbeatModel", identityToken: "DEVICE-1").Select(e => e.Data));
            Assert.Equal("{\"n\":2}", Assert.Single(client.GetEvents("HeartbeatModel", identityToken: "DEVICE-1", tags: ["wlan"])).Data);
            Assert.Equal("{\"n\":2}", Assert.Single(client.GetEvents("HeartbeatModel", identityToken: "DEVICE-1", latestOnly: true)).Data);
            // Without an identity the type filter spans devices: two DEVICE-1 events plus one
            // DEVICE-2 event give 3, below the limit of 5.
            Assert.Equal(3, client.GetEvents("HeartbeatModel", numberOfEvents: 5).Length);
            // An unknown type yields an empty array, not null or an error.
            Assert.Empty(client.GetEvents("SpeedtestModel", identityToken: "DEVICE-1"));
        }

        [Fact]
        public void MessagesToADeviceAreReadByTypeAndDateInEveryClientVariant()
        {
            var jwt = cloud.SignInUser();
            // The two messages are stamped at sent and one hour later, so a bound at sent plus 30
            // minutes splits them.
            var sent = new DateTime(2030, 1, 1, 10, 0, 0, DateTimeKind.Utc);
            V2(jwt).SendMessagesV2("DEVICE-3", "BerechtigungprofilModel",
                [new DataHubSendMessagesDataModel { Data = "old", TimeStamp = sent }, new DataHubSendMessagesDataModel { Data = "new", TimeStamp = sent.AddHours(1) }], Mandant);

            Assert.Equal(["old", "new"], V2(jwt).GetMessages("DEVICE-3", "BerechtigungprofilModel").Select(m => m.Data));
            // messageFrom at sent plus 30 minutes keeps only the later message, and zeitspanneBis
            // at the same time on the next line keeps only the earlier one.
            Assert.Equal("new", Assert.Single(V2(jwt).GetMessages("DEVICE-3", "BerechtigungprofilModel", messageFrom: sent.AddMinutes(30))).Data);
            Assert.Equal("old", Assert.Single(V2(jwt).GetMessages("DEVICE-3", "BerechtigungprofilModel", zeitspanneBis: sent.AddMinutes(30))).Data);
            // A device with no messages yields an empty result rather than an error.
            Assert.Empty(V2(jwt).GetMessages("DEVICE-4", "BerechtigungprofilModel"));

            // With these arguments the V3 call of the older client yields only the newer of the
            // two messages.
            Assert.Equal("new", Assert.Single(new DataHubClient(cloud.BaseUri, cloud.Http, jwt, true).GetAllMessagesV3("DEVICE-3", "BerechtigungprofilModel", null, Mandant, true)).Data);
            var tservice = new TService.DataHubV2Client(cloud.BaseUri, cloud.Http, jwt, true);
            // The TService client takes its own model types from a separate generated namespace,
            // so the message is built as a TServiceModels type.
            tservice.SendMessages("DEVICE-5", "ZEProfilModel", [new TServiceModels.DataHubSendMessagesDataModel { Data = "ze", TimeStamp = sent }], Mandant);
            Assert.Equal("ze", Assert.Single(tservice.GetMessages("DEVICE-5", "ZEProfilModel", mandantToken: Mandant)).Data);
        }

        [Fact]
        public async Task WebAppAnswersBookingsAndReportsAMissingVersionAsNotFound()
        {
            var jwt = cloud.SignInUser();
            // Assert.Empty also rejects null, so the client must return an empty list when there
            // are no bookings in the last day.
            Assert.Empty(await new DataHubWebAppV2Client(cloud.BaseUrl, cloud.Http, jwt, true).GetLastBookingsV2Async(Mandant, TimeSpan.FromDays(1)));

            // Appending a path segment to the base address makes the host answer 404, which the
            // client must raise as DataHubApiException carrying that status code.
            var missing = new DataHubWebAppV2Client(cloud.BaseUrl + "missing", cloud.Http, jwt, true);
            var error = await Assert.ThrowsAsync<DataHubApiException>(() => missing.GetLastBookingsV2Async(Mandant, TimeSpan.FromDays(1), ["P-1"]));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
        }
    }
#pragma warning restore CS0618
}
