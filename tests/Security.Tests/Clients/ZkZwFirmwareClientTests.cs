using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using CloudServices.Zk;
using CloudServices.Zw;
using IdentityManagement.Client;
using ZK.Client;
using ZW.Client;
using ZkApiException = ZK.Service.NSwag.ApiException;

namespace Security.Tests.Clients
{
    /// <summary>
    /// The ZK and ZW clients (door controllers and time terminals a device registers with, the profile signing key)
    /// and the IDM firmware feed, against the stand-in.
    /// </summary>
#pragma warning disable CS0618 // the devices use the obsolete (Uri, HttpClient, token, isJwt) constructors
    public class ZkZwFirmwareClientTests(CloudServicesFixture cloud) : IClassFixture<CloudServicesFixture>
    {
        [Fact]
        public void DoorControllerIsLinkedToTheDeviceAndHandsOutTheKeyItsProfilesAreSignedWith()
        {
            var zk = new ZKClient(cloud.BaseUri, cloud.Http, cloud.SignInUser(), true);
            var tc = Assert.Single(zk.GetAllTuercontrollerV2());
            Assert.Equal(("TC-1", "MAT-TC-1"), (tc.TuercontrollerToken, tc.RefTokenMAT));

            Assert.Equal("SN-1", zk.AddExternalTokenForTuercontroller("TC-1", "SN-1"));
            Assert.Equal("SN-1", cloud.State<ZkState>().Tuercontrollers["TC-1"].ExternalToken);
            zk.DeleteExternalTokenForTuercontroller("TC-1");
            Assert.Null(cloud.State<ZkState>().Tuercontrollers["TC-1"].ExternalToken);
            Assert.Null(zk.GetTuercontrollerV2("TC-9"));
            // An unknown controller gives null on lookup but an ApiException with status 404 when
            // a token is added to it.
            Assert.Equal(404, Assert.Throws<ZkApiException>(() => zk.AddExternalTokenForTuercontroller("TC-9", "SN-1")).StatusCode);

            var profile = Encoding.UTF8.GetBytes("<Berechtigungsprofil/>");
            var signature = cloud.State<ZkState>().Rsa.SignData(profile, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var publicKey = RSA.Create();
            publicKey.FromXmlString(zk.GetRsaPublicKey());
            Assert.True(publicKey.VerifyData(profile, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        /// <summary>Answers every request with 200 and keeps the address and body of the last one.</summary>
        private sealed class RecordingHandler : HttpMessageHandler
        {
            /// <summary>
            /// Overwritten on every request, so after several calls it holds only the latest one.
            /// </summary>
            public (string Url, string Body) Last;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Last = (request.RequestUri.ToString(), await request.Content.ReadAsStringAsync(cancellationToken));
                return new HttpResponseMessage(System.Net.HttpStatusCode.OK);
            }
        }

        [Fact]
        public async Task OldVisitsAreDeletedThroughTheUrlAndTokenClient()
        {
            var handler = new RecordingHandler();
            var besuch = new BesuchClient(cloud.BaseUri, new HttpClient(handler), "token", true);

            await besuch.DeleteAsync(new() { AelterAls = new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.FromHours(2)) }, CancellationToken.None);

            // The expected body has the local time with its offset dropped, and the URL is the
            // base address followed by the delete path.
            Assert.Equal((cloud.BaseUrl + "api/Besuch/DeleteAll", "{\"AelterAls\":\"2024-05-01T10:00:00\"}"), handler.Last);
        }

        [Fact]
        public void TimeTerminalIsLinkedToTheDevice()
        {
            var zw = new ZeitwirtschaftManagementClient(cloud.BaseUri, cloud.Http, cloud.SignInUser(), true);
            var terminal = Assert.Single(zw.GetAllZeiterfassungsgeraetV2());
            Assert.Equal(("ZT-1", "MAT-ZT-1"), (terminal.ZeiterfassungsgeraetToken, terminal.RefTokenMAT));

            Assert.Equal("SN-2", zw.AddExternalTokenForZeiterfassungsgeraetV2("ZT-1", "SN-2", "ZT"));
            Assert.Equal("SN-2", cloud.State<ZwState>().Geraete["ZT-1"].ExternalToken);
            zw.DeletedExternalTokenForZeiterfassungsgeraet("ZT-1");
            Assert.Null(cloud.State<ZwState>().Geraete["ZT-1"].ExternalToken);
            Assert.Null(zw.GetZeiterfassungsgeraetV2("ZT-9"));
        }

        [Fact]
        public async Task FirmwareFeedOffersTheHighestVersionOfThePlatform()
        {
            var firmware = new FirmwareClient(cloud.BaseUri, cloud.Http);
            var latest = firmware.CheckForLatestFirmware("Stable", "arm64");

            // Stable on arm64 must offer this version, while Beta offers none, shown as a null
            // version and not as an exception.
            Assert.Equal("1.10.0", latest.LatestVersion);
            // The advertised download URL and the client's own download must both return the same
            // three bytes.
            Assert.Equal([1, 2, 3], await cloud.Http.GetByteArrayAsync(latest.ServerDownloadUrl));
            Assert.Equal([1, 2, 3], firmware.DownloadLatestFirmware("Stable", "arm64").Content);
            Assert.Null(firmware.CheckForLatestFirmware("Beta", "arm64").LatestVersion);
        }
    }
#pragma warning restore CS0618
}
