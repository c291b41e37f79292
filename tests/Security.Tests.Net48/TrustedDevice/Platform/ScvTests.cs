/*
 * Runs secured component verification against this platform and the test server. Measure reads and
 * processes raw measurements through a ComponentInspector over a connected TbsDevice and
 * LinuxPlatformData. IssuePlatformCertificate posts such measurements as JSON to the server under
 * a service tag. CreateLogic wires an ScvLogic to that server through a policy that names its URL,
 * and ScvDevice puts the service tag into the bearer token. The event logger writes into the
 * events folder that LastScvEventId reads back.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Newtonsoft.Json;
using Torritix.Scv.Measurement;
using Torritix.Scv.Measurement.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Policy;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Rest;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.TorritixBVInterface;
using WmiPlatformData;

namespace Security.Tests.Net48.TrustedDevice.Platform
{
    /// <summary>
    /// Secured component verification: the plug-in's logic measures this platform (software TPM of the Tpm2Lib
    /// stand-in, SMBIOS fixture, sysfs) and the SCV stand-in server compares it with the platform certificate it
    /// holds for the service tag.
    /// </summary>
    public class ScvTests : IClassFixture<TrustedDeviceFixture>
    {
        private readonly TrustedDeviceFixture _fixture;

        public ScvTests(TrustedDeviceFixture fixture)
        {
            _fixture = fixture;
            // The variable is process-wide and is set before any test calls Inspector, so every
            // TbsDevice the class creates sees it naming tpm.state under the fixture's root.
            Environment.SetEnvironmentVariable("TPM2LIB_STATE", Path.Combine(fixture.Root, "tpm.state"));
        }

        [Fact]
        public void Verification_is_trusted_when_the_platform_matches_its_certificate_and_untrusted_otherwise()
        {
            // The certificate is issued from the platform's own measurements, so the first
            // verification must match. The events log must then end with an SCVPass entry.
            var expected = Measure();
            IssuePlatformCertificate("SCVTAG1", expected);
            Assert.Equal(VerificationResult.Trusted, Verify("SCVTAG1", out var trusted));
            Assert.Equal(1, trusted.ScvMeasurementsResponse.Payload.VerificationResult);
            Assert.Equal(nameof(EventId.SCVPass), LastScvEventId());

            // Only the first memory serial is changed before the certificate is issued again under
            // the same tag. The next verification gives the Untrusted result and names the
            // differing serial in its details.
            expected.Memory[0].Serial = "OTHERSERIAL";
            IssuePlatformCertificate("SCVTAG1", expected);
            Assert.Equal(VerificationResult.Untrusted, Verify("SCVTAG1", out var untrusted));
            Assert.Contains("OTHERSERIAL", untrusted.ScvMeasurementsResponse.Payload.Details);
            Assert.Equal(nameof(EventId.SCVNotPerformedError), LastScvEventId());
        }

        [Fact]
        public void A_platform_without_entitlement_is_not_verified_again_in_the_boot_session()
        {
            // No certificate exists for SCVTAG2 yet, so the first run gives
            // NotPerformedUnsupported; the plug-in returned through out is not needed.
            var logic = CreateLogic("SCVTAG2", out _);
            Assert.Equal(VerificationResult.NotPerformedUnsupported, logic.PerformSecuredComponentVerification().VerificationResultCode);

            // Entitled now, but the answer of this boot session stands
            IssuePlatformCertificate("SCVTAG2", Measure());
            // The same ScvLogic is asked again after the certificate exists. It repeats its first
            // answer, and ScvCsr stays null.
            var second = logic.PerformSecuredComponentVerification();
            Assert.Equal(VerificationResult.NotPerformedUnsupported, second.VerificationResultCode);
            Assert.Null(second.ScvCsr);
        }

        [Fact]
        public void Empty_data_gives_no_signed_digest()
        {
            using (var inspector = Inspector())
            {
                // Zero bytes of data give a null result and a null digest through the out
                // parameter.
                Assert.Null(inspector.CreateSignedDigest(new byte[0], new byte[16], out var digest));
                Assert.Null(digest);
            }
        }

        private VerificationResult Verify(string serviceTag, out IScvDataInfo result)
        {
            // A fresh ScvLogic is built on every call, so each verification in the first test
            // starts anew, whereas the second test shows a reused one keeps its first answer.
            result = CreateLogic(serviceTag, out _).PerformSecuredComponentVerification();
            return result.VerificationResultCode;
        }

        /// <summary>The event id (name) of the latest SCV entry in the test's event log folder.</summary>
        private string LastScvEventId() =>
            File.ReadAllLines(Path.Combine(_fixture.Root, "events", EventLogSource.PresAgent + ".log")).Last().Split('\t')[2];

        private static MeasuredComponents Measure()
        {
            using (var inspector = Inspector())
            {
                // Raw measurements are taken and processed by the same inspector, which is
                // disposed before the result is returned.
                return inspector.ProcessRawMeasurements(inspector.GetRawMeasurements());
            }
        }

        private static ComponentInspector Inspector()
        {
            var platform = new LinuxPlatformData();
            var tpm = new Tpm2Lib.TbsDevice(true);
            tpm.Connect();
            // The one platform object serves all three platform-data parameters. The TPM is
            // connected before the inspector receives it, and the caller owns the returned
            // inspector.
            return new ComponentInspector(tpm, platform, platform, platform);
        }

        private ScvLogic CreateLogic(string serviceTag, out ScvPlugin plugin)
        {
            plugin = new ScvPlugin(_fixture.Agent);
            var policy = new ScvPolicy { Servers = new List<string> { _fixture.ServerUrl }, DevRegServers = new List<string> { _fixture.ServerUrl } };
            var log = plugin.LogHelper;
            var server = new AzureServerCommunication(log, policy);
            var retry = new NetworkRetry(NetworkMonitor.Instance, log, "SCV test");
            // ScvDevice is the device manager for the registration action, so the service tag
            // reaches the server through the JWT it hands out.
            var action = new PrimaryActionDeviceRegistration(plugin, plugin.TaskFactory, retry, policy, server, new ScvDevice(serviceTag), new RegistryInformation());
            var rest = new RestProvider(log, new RestServiceProviderWrapper(_fixture.Agent, log), server);
            // Besides a new DataAggregatorPlugin on the fixture's agent, a WindowsEventLogger
            // writes into the events folder. LastScvEventId reads the PresAgent log there and
            // takes the event name from the third tab-separated field of its last line.
            return new ScvLogic(log, plugin, new Torritix.TrustedDevice.Agent.Plugin.DataAggregator.DataAggregatorPlugin(_fixture.Agent), rest, action, Inspector(), new SystemInformationFactory(log),
                new WindowsEventLogger(Path.Combine(_fixture.Root, "events")), plugin.PluginGuid);
        }

        private void IssuePlatformCertificate(string serviceTag, MeasuredComponents components)
        {
            using (var client = new HttpClient())
            {
                var body = new StringContent(JsonConvert.SerializeObject(components), Encoding.UTF8, "application/json");
                // Result blocks until the post finishes. EnsureSuccessStatusCode throws on a
                // non-success status, which fails the test before any verification runs.
                client.PostAsync($"{_fixture.ServerUrl}verification/api/standin/platform-certificate/{serviceTag}", body).Result.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// A device registered with all the validations SCV needs; its bearer token names the service tag.
        /// </summary>
        private sealed class ScvDevice : IEnhancedDeviceManagerCustom
        {
            private readonly string _serviceTag;

            public ScvDevice(string serviceTag) => _serviceTag = serviceTag;

            /// <summary>
            /// The token carries only an st claim with the service tag and no signing credentials;
            /// "Bearer " is put in front of the written token.
            /// </summary>
            public Task<string> GetJwt(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList, IDictionary<string, string> extraClaims = null)
                => Task.FromResult("Bearer " + new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: new[] { new System.Security.Claims.Claim("st", _serviceTag) })));

            public Task<ReregisterStatus> Reregister(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList) => Task.FromResult(ReregisterStatus.Success);

            /// <summary>
            /// Sign and Decrypt throw if they are ever called.
            /// </summary>
            public Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList) => throw new NotSupportedException();

            public Task<byte[]> Decrypt(byte[] ciphertext, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList) => throw new NotSupportedException();

            public Task<string> GetAgentId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList) => Task.FromResult("agent-1");

            public Task<string> GetTenantId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList) => Task.FromResult("tenant-1");

            public Task<IEnumerable<string>> GetTenantCertChain(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult<IEnumerable<string>>(new string[0]);

            /// <summary>
            /// Six validation flags combined with bitwise OR; GetEkRsaCert below returns no
            /// certificate.
            /// </summary>
            public Task<DeviceValidations> GetDeviceValidationFlags(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
                => Task.FromResult(DeviceValidations.Certificate_TenantId | DeviceValidations.Certificate_RSA | DeviceValidations.AppInstallerVerified | DeviceValidations.GlobalPolicyInstalled |
                                   DeviceValidations.DeviceManagerInstalled | DeviceValidations.EventProcessorInstalled);

            public Task<X509Certificate2> GetEkRsaCert() => Task.FromResult<X509Certificate2>(null);
        }
    }
}
