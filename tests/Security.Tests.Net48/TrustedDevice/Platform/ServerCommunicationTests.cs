using System;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Policy;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Policy;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;

namespace Security.Tests.Net48.TrustedDevice.Platform
{
    /// <summary>
    /// The server a plug-in talks to: its policy's BaseUri is the index of the server (and of its pins) in the
    /// policy's servers, else the environment of the plug-in's default server.
    /// </summary>
    public class ServerCommunicationTests
    {
        private static readonly string Pin = Convert.ToBase64String(new byte[32]);

        // As JSON the configured server is added to the SCV policy's four default ones (production, staging,
        // test, development); BaseUri 4 selects it.
        private static readonly string Fragment = "<?xml version=\"1.0\"?><PolicyGroups><SecuredComponentVerificationPolicy encoding=\"json\">" +
                                                  "{\"Servers\":[\"http://127.0.0.1:5080\"],\"BaseUri\":4,\"ServerRootCertificates\":[[],[],[],[],[\"" + Pin + "\"]]}" +
                                                  "</SecuredComponentVerificationPolicy></PolicyGroups>";

        [Fact]
        public void BaseUri_selects_the_policys_server_and_its_pins()
        {
            var log = new Torritix.TrustedDevice.LogHelper(null);
            var policy = new StaticPolicyProvider(log, () => new[] { Fragment }).GetPolicy<ScvPolicy>(ScvPolicy.PolicyName);
            var local = new AzureServerCommunication(log, policy);
            Assert.Equal("http://127.0.0.1:5080/", local.ServiceUrl);
            Assert.NotNull(local.ServiceSslCertVerifier);

            policy.BaseUri = (int)ServerEnvironment.Staging;
            var staging = new AzureServerCommunication(log, policy);
            Assert.Equal(ScvPolicy.DefaultStagingServer + "/", staging.ServiceUrl);
            Assert.Null(staging.ServiceSslCertVerifier);

            // Without servers the plug-in's default server of that environment.
            Assert.Equal(BiosServerPolicy.DefaultStagingServer, new AzureServerCommunication(log, new BiosServerPolicy { BaseUri = (int)ServerEnvironment.Staging }).ServiceUrl);
        }
    }
}
