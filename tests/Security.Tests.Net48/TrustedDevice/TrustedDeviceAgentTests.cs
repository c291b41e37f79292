/*
 * Runs a real Agent with chosen plug-in assemblies and checks what its plug-ins do. RunAgent
 * prepares each run: it removes the named event queue keys, writes the policy XML to the fixture's
 * policy file and points DALDELIX_DATA and TORRITIX_DATA at a new folder. It then starts the agent
 * with plug-ins only from the listed files plus the TestDevicePlugin assembly, and runs the test
 * delegate. Afterwards it stops the agent, restores the variables and deletes the policy file.
 * Tests poll results with WaitFor and start plug-in runs by setting PerformActionEvent.
 * TestDevicePlugin gives the agent a registered device by forwarding to RegisteredDevice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginSource;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.TDPM;
using Torritix.TrustedDevice.Agent.Plugin.TDPM.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The BIOS and ME plug-ins as the agent loads them from their assemblies and starts them: the policy comes
    /// from the policy file beside the program through the policy proxy, the device registration from
    /// TestDevicePlugin (there is no registration server).
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class TrustedDeviceAgentTests
    {
        /// <summary>
        /// The first three ids are both looked up in the agent and listed in the TdpmPolicy of
        /// Policy, so the two places must agree; BiosEventCaptureId is only looked up.
        /// </summary>
        private const string BiosManagerId = "4345CBAD-0910-48C1-B822-901A809A5590";
        private const string MEVerificationId = "CB18BDDF-94DD-44E1-84CB-69912CBBC9A3";
        private const string CveVerificationId = "9C1A8B38-CDC9-45B6-807E-F5DFFB719308";
        private const string BiosEventCaptureId = "C7BD74F0-52B2-4DD4-9356-A893A2700BE3";
        /// <summary>
        /// Queue ids whose registry keys RunAgent deletes before a run, so records from earlier
        /// runs cannot show up in the counts the tests check.
        /// </summary>
        private static readonly Guid ImageCaptureQueueId = new Guid("{2F745901-11C2-4932-8C38-CAAFA59CF62A}");
        private static readonly Guid LegacyImageCaptureQueueId = new Guid("{EDEE94C0-C033-430E-8FB9-B59C49D80B7D}");
        private static readonly Guid FullPldmQueueId = new Guid("{3A5218ED-B63B-4600-8948-9292C8DE176B}");
        private static readonly Guid AttributesQueueId = new Guid("{64B75BDF-64C8-42B7-B6B8-07A560358C9A}");

        /// <summary>
        /// The five queues cleared for the BIOS event capture test; that test reads only the full
        /// PLDM and attributes queues.
        /// </summary>
        private static readonly Guid[] BiosEventCaptureQueueIds =
        {
            FullPldmQueueId, AttributesQueueId, new Guid("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}"), new Guid("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}"),
            new Guid("{55A160A2-71D8-46C5-A681-B6290528F221}")
        };

        /// <summary>
        /// The fourteen assemblies of the first test. RunAgent adds the test assembly, and the
        /// agent loads nothing else because automatic and registry loading are off.
        /// </summary>
        private static readonly string[] PluginFiles =
        {
            "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.TrustedDevice.Agent.Plugin.TDPM.dll",
            "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll", "Torritix.TrustedDevice.Agent.Plugin.BIOSDriver.dll",
            "Torritix.TrustedDevice.Agent.Plugin.BIOSServer.dll", "Torritix.TrustedDevice.Agent.Plugin.BIOS.dll",
            "Torritix.TrustedDevice.Agent.Plugin.ImageCapture.dll", "Torritix.TrustedDevice.Agent.Plugin.ImageStore.dll",
            "Torritix.TrustedDevice.Agent.Plugin.CveVerification.dll", "Torritix.TrustedDevice.Agent.Plugin.MEDriver.dll",
            "Torritix.TrustedDevice.Agent.Plugin.MEServer.dll", "Torritix.TrustedDevice.Agent.Plugin.MEVerification.dll",
            "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll", "DaldeLix.Plugin.SecureStorage.dll"
        };

        private readonly TrustedDeviceFixture _fixture;

        public TrustedDeviceAgentTests(TrustedDeviceFixture fixture)
        {
            _fixture = fixture;
            // The first test changes the flash, so every test begins by restoring it; xUnit
            // constructs the class anew for each test.
            _fixture.RestoreFlash();
        }

        [Fact]
        public void TheAgentLoadsThePluginsAndRunsTheBiosAndMEVerifications()
        {
            // Only the two image capture queues are cleared here; the BIOS event capture
            // assemblies are not in PluginFiles.
            RunAgent(Policy(_fixture.ServerUrl), new[] { ImageCaptureQueueId, LegacyImageCaptureQueueId }, PluginFiles, agent =>
            {
                foreach (var id in new[] { BiosManagerId, MEVerificationId, CveVerificationId })
                {
                    Assert.IsAssignableFrom<TrustedDevicePluginBase>(agent.FindPluginByGuid(new Guid(id)));
                }

                // The plug-in manager follows the plug-ins of its policy, which the agent started: none is taken
                // for failed (and restarted) for the state of its work (Active).
                var tdpm = (TdpmPlugin)agent.FindPluginByGuid(new Guid(TdpmPlugin.PluginId));
                // Three controllers, one for each plug-in in the TdpmPolicy list, must all reach
                // Initialized. On timeout the message lists each controller's guid, state and
                // current state.
                Assert.True(WaitFor(() => tdpm.Controllers.Count == 3 && tdpm.Controllers.All(c => c.State == TdpmPluginControllerState.Initialized)),
                    string.Join(", ", tdpm.Controllers.Select(c => $"{c.PluginGuid}: {c.State} ({c.CurrentState})")));

                // The BIOS manager verifies once its (zero) startup delay has passed and writes the server's answer.
                var biosResult = Path.Combine(BiosAppConsts.ApplicationLogPath, "Result.json");
                // The BIOS manager's policy sets no startup delay, so its first result file is
                // expected within WaitFor's default of 120 seconds.
                Assert.True(WaitFor(() => ReadResult(biosResult) != null), "no BIOS verification result");
                var answer = ReadResult(biosResult);
                // The server's answer must pass and name the fixture's service tag; the full JSON
                // serves as the failure message.
                Assert.True((bool)answer.SelectToken("payload.verificationResult"), answer.ToString());
                Assert.Equal(TrustedDeviceFixture.ServiceTag, (string)answer.SelectToken("payload.serviceTag"));

                // A changed region: asked again, the manager reports the failure and captures the flash image into
                // the image store.
                var manager = (TrustedDevicePluginBase)agent.FindPluginByGuid(new Guid(BiosManagerId));
                // Changes a byte 100 from the end of the flash, so the next verification meets a
                // changed region.
                _fixture.ChangeFlash(TrustedDeviceFixture.FlashSize - 100);
                // Deleting the old result keeps the wait below from taking the first run's file
                // for the second run's.
                File.Delete(biosResult);
                // The 600-minute refresh interval of the policy would not come round during the
                // test, so the event starts the second verification at once.
                manager.PrimaryAction.PerformActionEvent.Set();
                Assert.True(WaitFor(() => ReadResult(biosResult) != null), "no second BIOS verification result");
                answer = ReadResult(biosResult);
                Assert.False((bool)answer.SelectToken("payload.verificationResult"), answer.ToString());
                // The byte lies in the upper of the two BIOS regions (the last quarter of the flash).
                var region = Assert.Single(answer.SelectToken("payload.failedRegions"));
                Assert.Equal(TrustedDeviceFixture.FlashSize / 4, (int)region.SelectToken("addressOffset"));
                // The capture counts as done once the image store folder holds any file matching
                // *.bin*.
                Assert.True(WaitFor(() => Directory.Exists(AgentConfiguration.ImageCaptureStoragePath) &&
                                          Directory.GetFiles(AgentConfiguration.ImageCaptureStoragePath, "*.bin*").Any()), "no captured image");

                // The ME verification has no startup delay either; its line is looked for in the
                // event log file of that source, read through AgentEventLog.
                Assert.True(WaitFor(() => AgentEventLog("TorritixTrustedDevice").Contains("ME verification for service tag " + TrustedDeviceFixture.ServiceTag)),
                    "no ME verification");
                Assert.Equal(ManagerState.Active, manager.GetManagerState());
            });
        }

        [Fact]
        public void TheCveVerificationRetriesAfterANetworkFailureAsItsPolicySays()
        {
            // Only this plug-in's policy is given; its WaitMillisecondsAfterReconnect of 60000 is
            // the delay the retry message below must quote.
            var policy = "<?xml version=\"1.0\"?><PolicyGroups>" +
                         "<CveVerificationPolicy encoding=\"json\">{\"DelayedStartupInMinutes\":600,\"WaitMillisecondsAfterReconnect\":60000}</CveVerificationPolicy></PolicyGroups>";
            var files = new[]
            {
                "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll",
                "Torritix.TrustedDevice.Agent.Plugin.BIOSServer.dll", "Torritix.TrustedDevice.Agent.Plugin.CveVerification.dll"
            };
            RunAgent(policy, new Guid[0], files, agent =>
            {
                var cve = (TrustedDevicePluginBase)agent.FindPluginByGuid(new Guid(CveVerificationId));
                Assert.True(WaitFor(() => cve.GetManagerState() == ManagerState.Active), $"CVE verification: {cve.GetManagerState()}");

                ((IPrimaryActionNetworkRetry)cve.PrimaryAction).HandleNetworkRetry(new WebException("refused", WebExceptionStatus.ConnectFailure));
                var log = Path.Combine(agent.AgentConfig.LogDirectory, agent.AgentConfig.LogPrefixName + ".log");
                // FileShare.ReadWrite lets this open succeed even while the running agent still
                // has its log open for writing.
                using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The message must carry the policy's 60000 ms, which shows the retry delay
                    // comes from WaitMillisecondsAfterReconnect.
                    Assert.Contains("CVE Verification: retrying in 60000 ms", reader.ReadToEnd());
                }
            });
        }

        [Fact]
        public void TheBiosSettingsWatchWritesChangedSettingsToTheSecureEventLog()
        {
            var settings = Path.Combine(_fixture.Root, "bios-settings.json");
            WriteSettings(settings, "Enabled");
            // The variable is process-wide, so its old value is kept and put back in the finally
            // block even when the run fails.
            var previousSettings = Environment.GetEnvironmentVariable("TORRITIX_BIOS_SETTINGS");
            Environment.SetEnvironmentVariable("TORRITIX_BIOS_SETTINGS", settings);
            // Only the secure event log and BIOS event capture policies are given, the latter with
            // SecureBoot as its one supported attribute.
            var policy = "<?xml version=\"1.0\"?><PolicyGroups><SecureEventLogPolicy encoding=\"json\">{}</SecureEventLogPolicy>" +
                         "<BiosEventCapturePolicy encoding=\"json\">{\"BiosAttributesLogRetentionPeriodInDays\":30,\"BiosEventLogRetentionPeriodInDays\":30," +
                         "\"FullPldmEventLogRetentionPeriodInDays\":30,\"PldmSupportedAttributes\":[{\"Name\":\"SecureBoot\"}]}</BiosEventCapturePolicy></PolicyGroups>";
            var files = new[]
            {
                "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll", "DaldeLix.Plugin.SecureStorage.dll",
                "Torritix.TrustedDevice.Agent.Plugin.BiosAttributes.dll", "Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.dll"
            };
            try
            {
                // All five BIOS event capture queues are cleared, because the counts of 1 and 2
                // below hold only for queues that start empty.
                RunAgent(policy, BiosEventCaptureQueueIds, files, agent =>
                {
                    var plugin = (TrustedDevicePluginBase)agent.FindPluginByGuid(new Guid(BiosEventCaptureId));
                    // Three queues with 4096-bit signing keys: that takes Mono a while.
                    Assert.True(WaitFor(() => plugin.GetManagerState() == ManagerState.Running, 300), $"BIOS event capture: {plugin.GetManagerState()}");
                    var sel = agent.FindPluginByType<ISecureEventLogPlugin>();
                    // The queues are opened by id through the running log plug-in and read as
                    // consumer queues; a null means the capture has not created them.
                    var pldm = (IConsumerEventQueue)sel.OpenQueue(FullPldmQueueId);
                    var attributes = (IConsumerEventQueue)sel.OpenQueue(AttributesQueueId);
                    Assert.True(pldm != null && attributes != null, "the BIOS event capture's queues are not there");
                    // The first record comes from the first sweep over the Enabled settings;
                    // Contains checks for a substring of ValueJson.
                    Assert.True(WaitFor(() => SecureBootValues(pldm).Count == 1), "no first PLDM record");
                    Assert.Contains("Enabled", SecureBootValues(pldm)[0]);

                    WriteSettings(settings, "Disabled");
                    // Once the settings file says Disabled, the event starts another sweep at
                    // once.
                    plugin.PrimaryAction.PerformActionEvent.Set();
                    Assert.True(WaitFor(() => SecureBootValues(pldm).Count == 2), "no PLDM record of the change");
                    Assert.Contains("Disabled", SecureBootValues(pldm)[1]);
                    // The policy's attribute list: SecureBoot is also logged as a BIOS attribute record (after the PLDM one).
                    Func<List<string>> attributeValues = () => attributes.Fetch().OfType<BiosAttributePldmEnumRecord>()
                        .Where(r => r.Token == (ushort)BIOSGeneratedEventCode.PLDM_SecureBoot).Select(r => r.Value).ToList();
                    Assert.True(WaitFor(() => attributeValues().Count == 2), "no attribute record of the change");
                    // Both values must appear in order: the first sweep's Enabled, then Disabled.
                    Assert.Equal(new[] { "Enabled", "Disabled" }, attributeValues());
                    // The sweep completes although the platform has no BIOS tokens (the fixture's table has none).
                    Assert.True(WaitFor(() => plugin.PrimaryAction.GetStatus().MessageType == PrimaryActionStatusType.Success), plugin.PrimaryAction.GetStatus().Message);
                    // Validate throws if a queue's records fail verification, so both queues must
                    // come out of the run intact.
                    pldm.Validate();
                    attributes.Validate();
                });
            }
            finally
            {
                // Restores even a null old value, which removes the variable again.
                Environment.SetEnvironmentVariable("TORRITIX_BIOS_SETTINGS", previousSettings);
            }
        }

        /// <summary>
        /// Runs an agent with the plug-ins of these files and the test's device and policy; its data (and the
        /// plug-ins' data) in a folder of its own, the given secure event log queues removed first.
        /// </summary>
        private void RunAgent(string policy, IEnumerable<Guid> queues, IEnumerable<string> files, Action<Agent> test)
        {
            // A new folder for every run, so agent data and logs of different tests never mix.
            var folder = Path.Combine(_fixture.Root, "agent-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var queue in queues)
            {
                // With false, a queue that does not exist yet raises no error.
                Registry.LocalMachine.DeleteSubKeyTree($@"Software\Torritix\TrustedDevice\EventQueues\{queue}", false);
            }

            // Written before the agent starts, because the policy proxy takes the policy from this
            // file.
            File.WriteAllText(TrustedDeviceFixture.PolicyFile, policy);
            // Records the current values of the two variables, null where unset, so the finally
            // block can restore them.
            var previous = new[] { "DALDELIX_DATA", "TORRITIX_DATA" }.ToDictionary(v => v, Environment.GetEnvironmentVariable);
            Environment.SetEnvironmentVariable("DALDELIX_DATA", folder);
            Environment.SetEnvironmentVariable("TORRITIX_DATA", Path.Combine(folder, "data"));
            try
            {
                // With AutoLoadPlugins and AllowRegistryPluginLoading off, the custom sources are
                // the only plug-ins. They are the given file names plus the assembly holding
                // TestDevicePlugin, all taken from the test's base directory.
                using (var agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
                       {
                           ProductName = "TrustedDeviceAgentTests", AgentDataDirectory = folder, LogRootFolder = folder, AllowUnelevatedExecution = true,
                           AutoLoadPlugins = false, AllowRegistryPluginLoading = false, PluginValidationSchema = PluginValidationSchema.AllowInvalid,
                           CustomPluginSources = new PluginSourcesBuilder<IAgentPlugin>(null)
                               .AddDirectory(AppDomain.CurrentDomain.BaseDirectory, files.Concat(new[] { Path.GetFileName(typeof(TestDevicePlugin).Assembly.Location) }).ToArray())
                               .Build().Cast<IPluginSource>().ToList()
                       }))
                {
                    agent.Start();
                    try
                    {
                        test(agent);
                    }
                    finally
                    {
                        // Stop sits in a finally, so a failing assertion still stops the agent
                        // before it is disposed.
                        agent.Stop();
                    }
                }
            }
            finally
            {
                // Runs even when the agent fails to start, so the next test sees the old variables
                // and no leftover policy file.
                foreach (var variable in previous)
                {
                    Environment.SetEnvironmentVariable(variable.Key, variable.Value);
                }

                File.Delete(TrustedDeviceFixture.PolicyFile);
            }
        }

        /// <summary>The BIOS settings (stubs/BiosAttributes): SecureBoot with this value and an integer.</summary>
        private static void WriteSettings(string path, string secureBoot)
        {
            // Only the second string is interpolated, so only there do doubled braces become
            // single ones. For "Disabled" the file holds
            // {"Pldm":[{"Name":"SecureBoot","Type":"Enumeration","Values":["Enabled","Disabled"],"Current":"Disabled"},{"Name":"AutoOnHr","Type":"Integer","Current":"7"}]},
            // apart from spaces.
            File.WriteAllText(path, "{ \"Pldm\": [ { \"Name\": \"SecureBoot\", \"Type\": \"Enumeration\", \"Values\": [ \"Enabled\", \"Disabled\" ], " +
                                    $"\"Current\": \"{secureBoot}\" }}, {{ \"Name\": \"AutoOnHr\", \"Type\": \"Integer\", \"Current\": \"7\" }} ] }}");
        }

        private static List<string> SecureBootValues(IConsumerEventQueue queue)
        {
            // Fetches the whole queue on every call and keeps the ValueJson of SecureBoot PLDM
            // records in queue order, so the count grows as records are added.
            return queue.Fetch().OfType<PldmEventRecord>().Where(r => r.PldmName == "SecureBoot").Select(r => r.ValueJson).ToList();
        }

        private static string Policy(string server)
        {
            // For a server URL u the fragment reads "Servers":["u"],"DevRegServers":["u"]. The
            // triple braces below wrap it as one JSON object in the BIOS and ME server policies.
            var servers = $"\"Servers\":[\"{server}\"],\"DevRegServers\":[\"{server}\"]";
            // The TdpmPolicy lists exactly the three plug-ins the first test expects controllers
            // for. The BIOS manager and ME verification start without delay, while the CVE
            // verification waits 600 minutes.
            return "<?xml version=\"1.0\"?><PolicyGroups>" +
                   $"<BIOSServerPolicy encoding=\"json\">{{{servers}}}</BIOSServerPolicy>" +
                   $"<MEServerPolicy encoding=\"json\">{{{servers}}}</MEServerPolicy>" +
                   "<MEDriverPolicy encoding=\"json\">{}</MEDriverPolicy>" +
                   "<TdpmPolicy encoding=\"json\">{\"PollingInterval\":100,\"RegistrationTimeout\":10000,\"MaximumNumberOfRestarts\":2,\"Plugins\":[" +
                   $"{{\"PluginGuid\":\"{BiosManagerId}\"}},{{\"PluginGuid\":\"{MEVerificationId}\"}},{{\"PluginGuid\":\"{CveVerificationId}\"}}]}}</TdpmPolicy>" +
                   "<BiosManagerPolicy encoding=\"json\">{\"DelayedStartupInMinutes\":0,\"BiosRefreshIntervalInMinutes\":600}</BiosManagerPolicy>" +
                   "<MEVerificationPolicy encoding=\"json\">{\"DelayedStartupInMinutes\":0}</MEVerificationPolicy>" +
                   "<CveVerificationPolicy encoding=\"json\">{\"DelayedStartupInMinutes\":600}</CveVerificationPolicy>" +
                   "<ImageCapturePolicy encoding=\"json\">{\"ImageCapturesLogRetentionPeriodInDays\":30}</ImageCapturePolicy>" +
                   "<SecureEventLogPolicy encoding=\"json\">{}</SecureEventLogPolicy>" +
                   "<BiosEventCapturePolicy encoding=\"json\">{\"BiosAttributesLogRetentionPeriodInDays\":30,\"BiosEventLogRetentionPeriodInDays\":30," +
                   "\"FullPldmEventLogRetentionPeriodInDays\":30}</BiosEventCapturePolicy>" +
                   "</PolicyGroups>";
        }

        /// <summary>What the plug-ins' own event logger wrote (WindowsEventLogger without a folder).</summary>
        private static string AgentEventLog(string source)
        {
            // The plug-ins' logger writes one file per source in the WindowsEventLog directory of
            // the data folder.
            var path = Path.Combine(SecureLogConfig.TorritixDataFolder, "WindowsEventLog", source + ".log");
            try
            {
                // A missing file and an IOException both give an empty string, so WaitFor keeps
                // polling instead of failing.
                return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        private static JObject ReadResult(string path)
        {
            try
            {
                var text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
                // A missing or empty file gives null. So does text that fails to parse, which the
                // filter catches together with IOException, so a result file that is not yet
                // complete JSON is simply polled again.
                return text.Length == 0 ? null : JObject.Parse(text);
            }
            catch (Exception e) when (e is IOException || e is Newtonsoft.Json.JsonException)
            {
                return null;
            }
        }

        private static bool WaitFor(Func<bool> condition, int seconds = 120)
        {
            // Checks every 100 ms until the deadline and once more after it, so a condition that
            // turns true during the last sleep still counts. The default is 120 seconds; 300
            // seconds means about 3000 checks.
            for (var end = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < end; Thread.Sleep(100))
            {
                if (condition())
                {
                    return true;
                }
            }

            return condition();
        }
    }

    /// <summary>
    /// The test's device, loaded by the agent with the plug-ins: a registered device (RegisteredDevice).
    /// </summary>
    [Plugin(PluginId, "Trusted device tests: registered device")]
    public sealed class TestDevicePlugin : BaseAgentPlugin, IEnhancedDeviceManagerCustom
    {
        /// <summary>
        /// The id given to the Plugin attribute, by which the agent knows this plug-in.
        /// </summary>
        public const string PluginId = "5B0E8C2A-7D41-4F3E-9A6C-13D2E4F5A601";

        /// <summary>
        /// Every interface member below forwards its arguments unchanged to this device, so the
        /// agent's plug-ins reach the registered device through a plug-in the agent loads.
        /// </summary>
        private readonly RegisteredDevice _device = new RegisteredDevice();

        public TestDevicePlugin(IAgent agent) : base(agent, "TDTEST")
        {
        }

        public Task<string> GetJwt(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList, IDictionary<string, string> extraClaims = null)
            => _device.GetJwt(server, resourcePaths, certPinList, extraClaims);

        public Task<ReregisterStatus> Reregister(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.Reregister(server, resourcePaths, certPinList);

        public Task<(byte[] Digest, byte[] Signature)> Sign(byte[] data, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.Sign(data, server, resourcePaths, certPinList);

        public Task<byte[]> Decrypt(byte[] ciphertext, string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.Decrypt(ciphertext, server, resourcePaths, certPinList);

        public Task<string> GetAgentId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.GetAgentId(server, resourcePaths, certPinList);

        public Task<string> GetTenantId(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.GetTenantId(server, resourcePaths, certPinList);

        public Task<IEnumerable<string>> GetTenantCertChain(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.GetTenantCertChain(server, resourcePaths, certPinList);

        public Task<DeviceValidations> GetDeviceValidationFlags(string server, EnhancedRegistrationResourcePaths resourcePaths, List<string> certPinList)
            => _device.GetDeviceValidationFlags(server, resourcePaths, certPinList);

        public Task<X509Certificate2> GetEkRsaCert() => _device.GetEkRsaCert();
    }
}
