/*
 * Drives the security score publisher's logic, wired the way its plug-in wires it, against the
 * shared fixture's agent, HTTP server and event log folder, then reads back what the server
 * received. Each test builds its own data aggregator, and a Device that answers registration calls
 * with fixed ids and a fixed JWT. The Publisher helper links policy, server communication, REST
 * provider, event logger, secure storage and registration, then runs InitializeCore. Data enters
 * through RetrieveData, and PerformSecurityScoreAssessment grades it. It then publishes the result
 * to aggregator consumers and uploads it to the device service. When a SIEM logic runs on the same
 * aggregator, the result also reaches the repository's endpoint, which the tests fetch over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Newtonsoft.Json.Linq;
using SecurityCenter;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Agent.Plugin.DataAggregator;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Senders;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Policy;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Rest;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Discovery;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.TorritixBVInterface;

namespace Security.Tests.Net48.TrustedDevice.SecurityScore
{
    /// <summary>
    /// The security score publisher (033) joined as its plug-in joins it, against the device service of the
    /// trusted-device servers (stubs/CloudServices).
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class SecurityScoreTests
    {
        /// <summary>
        /// The collection fixture is shared, so its server keeps records between tests; fresh GUIDs
        /// for device ids and repository names keep each test's reads to its own records.
        /// </summary>
        private readonly TrustedDeviceFixture _fixture;
        private readonly ILogHelper _log = new LogHelper();

        public SecurityScoreTests(TrustedDeviceFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>The publisher's core logic as its plug-in joins it, for a device registered with the given ids.</summary>
        private SecurityScoreDataPublisherLogic Publisher(DataAggregatorPlugin aggregator, Device device)
        {
            // Data and registration servers both point at the fixture's server, so uploads and
            // device registration go where the tests read them.
            var policy = new SecurityScorePolicy { SecurityScoreEnabled = true, Servers = new List<string> { _fixture.ServerUrl }, DevRegServers = new List<string> { _fixture.ServerUrl } };
            var communication = new AzureServerCommunication(_log, policy);
            var plugin = new SecurityScoreDataPublisherPlugin(_fixture.Agent);
            // The registration goes through NetworkRetry on the process-wide NetworkMonitor
            // instance and takes its ids and JWT from the test's Device.
            var registration = new PrimaryActionDeviceRegistration(plugin, plugin.TaskFactory, new NetworkRetry(NetworkMonitor.Instance, _log, "Security Score"),
                policy, communication, device, new RegistryInformation(), "Security Score");
            var logic = new SecurityScoreDataPublisherLogic(_log, policy, aggregator, plugin, new RegistryFeatureFlags(), communication,
                new RestProvider(new RestServiceProviderWrapper(_fixture.Agent, _log), communication, _log), new WindowsEventLogger(_fixture.EventLogFolder),
                new SecureStorage(_fixture.Agent, null, true), registration);
            // InitializeCore runs before the logic is returned, so callers can hand in data and
            // assess at once.
            logic.InitializeCore();
            return logic;
        }

        [Fact]
        public void ScoreIsComputedPublishedAndUploaded()
        {
            var device = new Device();
            var aggregator = new DataAggregatorPlugin(_fixture.Agent);
            var logic = Publisher(aggregator, device);
            // A separate consumer subscribed to the SIEM data type counts the DataAvailable events
            // that the assessment raises.
            var consumer = aggregator.CreateConsumer(Guid.NewGuid());
            consumer.AddDataSourcesByType(new SiemDataType().DataTypeId);
            var published = 0;
            consumer.DataAvailable += (s, e) => published++;

            // A TPM that is present but off fails; disk encryption without data is a warning; the rest is unmeasured.
            logic.RetrieveData(new SourceDataAvailableEventArgs(Guid.Empty, new Guid("BCE653A7-FFF2-4706-9E5B-4DBB2A61F7BD"), DataSourceType.Telemetry), new Tpm());
            logic.PerformSecurityScoreAssessment();

            Assert.Equal(SecurityScoreConstants.Grade.Fail, logic.SecurityScoreAssessment.EventPayload.Measurements.Tpm.Grade);
            // The same score of 50 must appear in the logic, in the report the aggregator returns
            // and in the upload.
            Assert.Equal(50, logic.SecurityScoreAssessment.EventPayload.Score);
            Assert.Equal(1, published);
            var report = (ISecurityScoreAssessmentEvent)consumer.Sources.Single().Query();
            Assert.Equal(50, report.EventPayload.Score);

            // Single holds because the device's tenant and agent ids are new GUIDs, so the server
            // has only this test's upload under that path.
            var uploaded = Uploaded(device).Single();
            Assert.Equal("securityscore", (string)uploaded["eventType"]);
            Assert.Equal(50, (int)uploaded["eventPayload"]["score"]);
            // The correlation id ties the uploaded event to the one published on the aggregator.
            Assert.Equal((string)uploaded["eventPayload"]["correlationId"], report.EventPayload.CorrelationId);
        }

        [Fact]
        public void ScoreIsSentToTheSiem()
        {
            var aggregator = new DataAggregatorPlugin(_fixture.Agent);
            var publisher = Publisher(aggregator, new Device());
            // A GUID in the name gives this repository its own events path on the fixture's
            // server.
            var repository = new SiemIntegrationRepositoryPolicy { Name = "soc-" + Guid.NewGuid().ToString("N") };
            repository.Connection.Uri = $"{_fixture.ServerUrl}siem/{repository.Name}/";
            repository.Connection.RootCertificate = "pinned-root";
            repository.Registration.Uri = _fixture.ServerUrl;
            repository.Registration.RootCertificate = "pinned-root";
            // Only the SecurityScore source is sent, at the severities Info, Warning and Error.
            repository.Events.DataSources.Add(new SiemIntegrationRepositoryDataSourcePolicy { SourceString = "SecurityScore", SeveritiesString = "Info Warning Error" });
            var policy = new SiemIntegrationPolicy { Repositories = new List<SiemIntegrationRepositoryPolicy> { repository } };
            var plugin = new SiemIntegrationPlugin(_fixture.Agent);
            // The SIEM logic shares the publisher's aggregator and is initialized before the
            // assessment runs, so the score published below reaches the repository.
            var siem = new SiemIntegrationLogic(_log, plugin, aggregator, aggregator.CreateConsumer(plugin.PluginGuid), aggregator.CreateConsumer(Guid.NewGuid()),
                new SiemIntegrationDataSource(_log), policy, new SiemIntegrationSender(_fixture.Agent, _log, new DeviceManagement()),
                new SystemInformationFactory(_log).Create(), new SecureStorage(_fixture.Agent, null, true), NetworkMonitor.Instance, CancellationToken.None);
            siem.InitializeCore();

            publisher.PerformSecurityScoreAssessment();

            var payload = (JObject)Get($"{_fixture.ServerUrl}siem/{repository.Name}/events").Single();
            Assert.Equal(TrustedDeviceFixture.ServiceTag, (string)payload["endpoint"]["serviceTag"]);
            var record = (JObject)((JArray)payload["records"]).Single();
            Assert.Equal("SecurityScore", (string)record["sourceName"]);
            // The score is 100 here, where no data was handed in, against 50 in the first test,
            // where a disabled TPM was.
            Assert.Equal(100, (int)record["data"]["score"]);
            Assert.Equal(publisher.SecurityScoreAssessment.EventPayload.CorrelationId, (string)record["correlationId"]);
        }

        [Fact]
        public void WithoutAPolicyThePublisherWaitsADayBetweenAssessments()
        {
            var policy = new SecurityScorePolicy();
            // A default policy validates with no errors and keeps the default assessment interval.
            Assert.Empty(policy.Validate(null));
            Assert.Equal(SecurityScorePolicy.DefaultSecurityScoreAssessmentIntervalInMinutes, policy.SecurityScoreAssessmentIntervalInMinutes);
        }

        [Fact]
        public void AnAttackChainThatRaisesItsAlertIsWrittenAsAnAttack()
        {
            // The chain raises Alert (from None); the event-log writer knows the state as Tripped (from Open)
            new EventLogThreatStateChangeProcessor(_log, new WindowsEventLogger(_fixture.EventLogFolder)).ProcessThreatStateChanges(
                new[] { new ThreatStateChange("Secure boot disabled", "chain-1", ThreatState.None, ThreatState.Alert, new IEventData[0]) });

            // The fixture's Application log holds the event name and its message, separated by a
            // tab.
            Assert.Contains("IndicatorOfAttackTripped\tAn Indicator of Attack was detected (Category: Secure boot disabled)", _fixture.EventLog("Application"));
        }

        [Fact]
        public void ProductsAndVolumesOffWindowsAreGraded()
        {
            // The stand-ins 032 takes off Windows, with their fixture: an anti-virus and a firewall that are on, a protected volume
            var logic = Publisher(new DataAggregatorPlugin(_fixture.Agent), new Device());
            var antiVirus = new AntiVirusStatusData(_log, new SecurityCenterProductListFactory(), new WmiHelperWrapper());
            var firewall = new FirewallStatusData(_log, new SecurityCenterProductListFactory(), new WmiHelperWrapper());
            var registry = new RegistryKeyFactory();
            var encryption = new EncryptionStatusData(null, _log, new EncryptableVolumeFactory(), new RegistryUpgradeCodeManager(_log, registry), registry);
            // The non-short-circuit & runs all three CollectData calls even when one returns
            // false, and the assertion needs all three to be true.
            Assert.True(antiVirus.CollectData() & firewall.CollectData() & encryption.CollectData());
            logic.RetrieveData(new SourceDataAvailableEventArgs(Guid.Empty, new Guid("8FFD9F23-6026-4D61-B18D-9B0AFD86F607"), DataSourceType.EmbedJsonIntoXml), antiVirus);
            logic.RetrieveData(new SourceDataAvailableEventArgs(Guid.Empty, new Guid("60A64EF5-586B-4C73-85B2-0F8A90783BF2"), DataSourceType.EmbedJsonIntoXml), firewall);
            logic.RetrieveData(new SourceDataAvailableEventArgs(Guid.Empty, new Guid("A8144E2D-1AA3-417F-B8DC-FE7BAE1D31D6"), DataSourceType.EmbedJsonIntoXml), encryption);
            logic.PerformSecurityScoreAssessment();

            var measurements = logic.SecurityScoreAssessment.EventPayload.Measurements;
            // The product name shows that the collector read the fixture's product list.
            Assert.Equal("Stand-in Antivirus", antiVirus.ProductStatuses.Single().ProductName);
            Assert.Equal(SecurityScoreConstants.Grade.Good, measurements.Antivirus.Grade);
            Assert.Equal(SecurityScoreConstants.Grade.Good, measurements.Firewall.Grade);
            Assert.Equal(SecurityScoreConstants.Grade.Good, measurements.DiskEncryption.Grade);
        }

        /// <summary>
        /// The device service path holds the device's tenant and agent ids, so each Device reads
        /// only its own uploads.
        /// </summary>
        private JArray Uploaded(Device device) =>
            Get($"{_fixture.ServerUrl}devicesvc/api/v2/tenants/{device.TenantId}/devices/{device.AgentId}/event");

        private static JArray Get(string url)
        {
            using (var client = new HttpClient())
            {
                // The bearer token is the same value that Device.GetJwt returns.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "device-jwt");
                // Result blocks until the response arrives, and JArray.Parse throws if the body is
                // not a JSON array.
                return JArray.Parse(client.GetStringAsync(url).Result);
            }
        }

        /// <summary>
        /// The device management service the SIEM registration goes through (it has no stand-in): a registered
        /// device with its token.
        /// </summary>
        private sealed class DeviceManagement : IDeviceManagementController, IDeviceManagementContext
        {
            /// <summary>
            /// Every argument is ignored and the object returns itself as the context, with a fixed
            /// agent id, tenant id and authorization string.
            /// </summary>
            public IDeviceManagementContext CreateContext(Uri managementReferenceBase, DaldeLix.Security.Interfaces.ISslCertVerifier verifier = null, string tenantName = null,
                string tenantApiKey = null, string tenantId = null) => this;

            public string AgentId => "agent-siem";

            public string TenantId => "tenant-siem";

            public string TenantCertificate => null;

            public string GetAuthorizationString() => "siem-token";

            public void Reregister(string tenantName = null, string tenantApiKey = null, string tenantId = null)
            {
            }

            public void SetTokenSignatureDetails(string signingAlgorithm, string authenticationSource)
            {
            }

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// A collection that succeeded on a TPM that is present but disabled, the case the first
        /// test expects to be graded Fail.
        /// </summary>
        private sealed class Tpm : ITpmStatusData
        {
            public bool CollectionSuccessful => true;

            public bool Present => true;

            public bool Enabled => false;
        }

        /// <summary>
        /// A device registered with the registration server (which has no stand-in), with its own ids and no RSA
        /// endorsement key, so the server's tenant validation is all that is demanded.
        /// </summary>
        private sealed class Device : IEnhancedDeviceManagerCustom
        {
            /// <summary>
            /// Each Device gets new tenant and agent ids, and the first test builds its upload path
            /// from them.
            /// </summary>
            public string TenantId { get; } = Guid.NewGuid().ToString();

            public string AgentId { get; } = Guid.NewGuid().ToString();

            public Task<string> GetJwt(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList, IDictionary<string, string> extraClaims = null)
                => Task.FromResult("device-jwt");

            public Task<ReregisterStatus> Reregister(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult(ReregisterStatus.Success);

            /// <summary>
            /// Sign and Decrypt throw NotSupportedException, so any path that needs them fails the
            /// test.
            /// </summary>
            public Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => throw new NotSupportedException();

            public Task<byte[]> Decrypt(byte[] ciphertext, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => throw new NotSupportedException();

            public Task<string> GetAgentId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult(AgentId);

            public Task<string> GetTenantId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult(TenantId);

            public Task<IEnumerable<string>> GetTenantCertChain(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult<IEnumerable<string>>(new[] { "tenant-certificate" });

            public Task<DeviceValidations> GetDeviceValidationFlags(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult(DeviceValidations.Certificate_TenantId);

            public Task<X509Certificate2> GetEkRsaCert() => Task.FromResult<X509Certificate2>(null);
        }
    }
}
