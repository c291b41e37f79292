using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Security.Tests.Net48.TrustedDevice.EventLog;
using Torritix.RENLABEX.Platinum.Client;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload;

namespace Security.Tests.Net48.TrustedDevice.Telemetry
{
    /// <summary>
    /// The telemetry upload plug-in (097) as the agent starts it, sending through the Platinum client to the Platinum
    /// server of the trusted-device servers, on a managed installation with telemetry consent.
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class TelemetryTests
    {
        private readonly TrustedDeviceFixture _fixture;

        public TelemetryTests(TrustedDeviceFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void TelemetryIsUploadedThroughThePlatinumClient()
        {
            // Whether the consent key existed is recorded first. The finally block then removes
            // only what this test added: the value if the key was already there, the whole key
            // otherwise.
            var managedKeyExisted = Registry.LocalMachine.OpenSubKey(PlatinumClientPlugin.ConsentKey) != null;
            using (var key = Registry.LocalMachine.CreateSubKey(PlatinumClientPlugin.ConsentKey))
            {
                // Consent is written as the DWORD 1.
                key.SetValue(PlatinumClientPlugin.ConsentValue, 1, RegistryValueKind.DWord);
            }

            // The old server variable is kept so the finally block can restore it. Restoring a
            // null value removes the variable again.
            var previousServer = Environment.GetEnvironmentVariable(PlatinumClientPlugin.ServerVariable);
            Environment.SetEnvironmentVariable(PlatinumClientPlugin.ServerVariable, _fixture.ServerUrl);
            // The policy file must exist before the host starts, so the policy proxy reads it when
            // it loads.
            System.IO.File.WriteAllText(TrustedDeviceFixture.PolicyFile,
                "<?xml version=\"1.0\"?><PolicyGroups><TelemetryUploadPolicy encoding=\"json\">{\"RefreshIntervalInMinutes\":600}</TelemetryUploadPolicy></PolicyGroups>");
            try
            {
                using (var host = new PluginHost(null, "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.RENLABEX.Platinum.Client.dll",
                           "Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.dll"))
                {
                    var upload = (TelemetryUploadPlugin)host.Agent.FindPluginByGuid(new Guid(TelemetryUploadPlugin.PluginId));
                    // The provider has to report ready before it is initialized and used for the
                    // upload.
                    Assert.True(PluginHost.WaitFor(() => upload.IsTelemetryProviderReady()), "the telemetry provider was not set up");

                    Assert.True(upload.InitializeTelemetryUploadProvider());
                    Assert.True(upload.UploadTelemetryData("SecurityScore", new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Score", "80") }));

                    // The wait is for the heartbeat. The ping and the single event are then
                    // checked in a later snapshot of the transmissions.
                    Assert.True(PluginHost.WaitFor(() => Transmissions().Any(t => (string)t["Kind"] == "heartbeat")), "no heartbeat");
                    var sent = Transmissions();
                    Assert.Contains(sent, t => (string)t["Kind"] == "ping");
                    // Single assumes the server holds exactly one event for this client id, so any
                    // other upload under the same id breaks this check.
                    var evt = sent.Single(t => (string)t["Kind"] == "event");
                    Assert.Equal("SecurityScore", (string)evt["EventTag"]);
                    Assert.Equal("80", (string)evt["Value"]["Score"]);
                    Assert.Equal("Diagnostics", (string)evt["DataClassification"]);
                }
            }
            finally
            {
                System.IO.File.Delete(TrustedDeviceFixture.PolicyFile);
                Environment.SetEnvironmentVariable(PlatinumClientPlugin.ServerVariable, previousServer);
                if (managedKeyExisted)
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(PlatinumClientPlugin.ConsentKey, true))
                    {
                        key?.DeleteValue(PlatinumClientPlugin.ConsentValue, false);
                    }
                }
                else
                {
                    Registry.LocalMachine.DeleteSubKeyTree(PlatinumClientPlugin.ConsentKey, false);
                }
            }
        }

        private List<JObject> Transmissions()
        {
            using (var client = new HttpClient())
            {
                // The client id is fixed, so transmissions from every run that uses it are
                // returned together.
                var json = client.GetStringAsync($"{_fixture.ServerUrl}platinum/api/v1/transmissions?clientAppId=0c7bc67b-34b5-4f62-8938-eb8058aa22c3").Result;
                return JArray.Parse(json).Cast<JObject>().ToList();
            }
        }
    }
}
