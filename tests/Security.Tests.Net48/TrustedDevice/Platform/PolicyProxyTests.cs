/*
 * Builds a policy proxy plug-in over a provider with fixed fragments, one of them null, and checks
 * three things. The groups merge into typed policies; values under a local-machine registry key
 * named after a group override them, down to the items of a collection; and a change to such a key
 * raises PolicyUpdate. The constructor clears the SCV override key before InitializePlugin.
 * Dispose stops and disposes the proxy, deletes both override keys and removes the temporary
 * folder. xUnit creates a new instance, and so a new proxy and agent, for each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DaldeLix.Agent;
using DaldeLix.Common;
using Microsoft.Win32;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy;
using Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Policy;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Common.Helpers;

namespace Security.Tests.Net48.TrustedDevice.Platform
{
    /// <summary>
    /// The policy proxy: the policy groups of the static policy extenders, merged, with the registry overrides of
    /// the group applied; a change below the agent's registry key raises PolicyUpdate.
    /// </summary>
    public sealed class PolicyProxyTests : IDisposable
    {
        /// <summary>
        /// Fragment1 is plain XML for the SCV group; Fragment2 holds two further groups as JSON
        /// text inside elements marked encoding="json".
        /// </summary>
        private const string Fragment1 = "<?xml version=\"1.0\"?><PolicyGroups><SecuredComponentVerificationPolicy>" +
                                         "<DelayedStartupInMinutes>5</DelayedStartupInMinutes></SecuredComponentVerificationPolicy></PolicyGroups>";
        /// <summary>
        /// The SIEM repository named soc is the item that the collection test reaches through a
        /// registry key of the same name.
        /// </summary>
        private const string Fragment2 = "<?xml version=\"1.0\"?><PolicyGroups><TdpmPolicy encoding=\"json\">{\"PollingInterval\":7}</TdpmPolicy>" +
                                         "<SiemIntegrationPolicy encoding=\"json\">{\"Repositories\":[{\"Name\":\"soc\",\"Registration\":{\"Uri\":\"https://localhost/\"}}]}" +
                                         "</SiemIntegrationPolicy></PolicyGroups>";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "policy-" + Guid.NewGuid().ToString("N"));
        private readonly Agent _agent;
        private readonly PolicyProxyPlugin _proxy;

        public PolicyProxyTests()
        {
            _agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
            {
                ProductName = "PolicyTests", AgentDataDirectory = _folder, LogRootFolder = _folder, AllowUnelevatedExecution = true,
                AutoLoadPlugins = false, AllowRegistryPluginLoading = false
            });
            // The null between the two fragments is passed over: the first test still reads TDPM's
            // PollingInterval from one fragment and SCV's DelayedStartupInMinutes from the other.
            _proxy = new PolicyProxyPlugin(_agent, new StaticPolicyProvider(new Torritix.TrustedDevice.LogHelper(null), () => new[] { Fragment1, null, Fragment2 }), null);
            // With false, DeleteSubKeyTree does not throw when the key is absent. Clearing it
            // before InitializePlugin keeps a leftover BaseUri from an earlier run out of the
            // first read.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Torritix\TrustedDevice\SecuredComponentVerificationPolicy", false);
            _proxy.InitializePlugin();
        }

        [Fact]
        public void Policy_groups_are_merged_and_registry_overrides_apply_and_announce_themselves()
        {
            Assert.True(_proxy.PolicyAvailable);
            Assert.Equal(7, _proxy.GetPolicy<Torritix.TrustedDevice.Agent.Plugin.TDPM.Policy.TdpmPolicy>("TdpmPolicy").PollingInterval);
            var policy = _proxy.GetPolicy<ScvPolicy>(ScvPolicy.PolicyName);
            Assert.Equal(5, policy.DelayedStartupInMinutes);
            // BaseUri is 0 because no fragment sets it and the override key was deleted in the
            // constructor.
            Assert.Equal(0, policy.BaseUri);

            using (var updated = new ManualResetEventSlim())
            {
                // The handler is attached before the key is written, so the event raised by the
                // change is not missed.
                _proxy.PolicyUpdate += (s, e) => updated.Set();
                using (var key = Registry.LocalMachine.CreateSubKey(@"Software\Torritix\TrustedDevice\SecuredComponentVerificationPolicy"))
                {
                    key.SetValue("BaseUri", 2, RegistryValueKind.DWord);
                }

                Assert.True(updated.Wait(TimeSpan.FromSeconds(30)), "no PolicyUpdate after the registry change");
            }

            // The DWord 2 written above is now read back as BaseUri 2, where it was 0 before the
            // change.
            Assert.Equal(2, _proxy.GetPolicy<ScvPolicy>(ScvPolicy.PolicyName).BaseUri);
        }

        [Fact]
        public void Registry_overrides_reach_the_items_of_a_collection()
        {
            // The SIEM tenant is not in the JSON policy: it comes from the repository's key, named as the repository
            using (var key = Registry.LocalMachine.CreateSubKey(@"Software\Torritix\TrustedDevice\SiemIntegrationPolicy\Repositories\soc\Registration"))
            {
                key.SetValue("Tenant", "TORRITIX");
            }

            var repository = _proxy.GetPolicy<SiemIntegrationPolicy>(SiemIntegrationPolicy.PolicyName).Repositories.Single();
            Assert.Equal("TORRITIX", repository.Registration.Tenant);
            // The Uri from the JSON policy stays beside the Tenant added from the registry.
            Assert.Equal("https://localhost/", repository.Registration.Uri);
        }

        [Fact]
        public void A_caller_default_is_refused_and_a_missing_group_gives_no_policy()
        {
            Assert.Null(_proxy.GetPolicy<ScvPolicy>("NoSuchGroup"));
            // An unknown group returns null without throwing, while GetPolicyRaw given a Type as
            // its second argument throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => _proxy.GetPolicyRaw(ScvPolicy.PolicyName, typeof(ScvPolicy)));
        }

        [Fact]
        public void An_xml_policy_keeps_the_sections_of_a_siem_repository()
        {
            // The provider is used on its own here, without the proxy, to check that the
            // Connection section of an XML repository reaches the typed policy.
            var provider = new StaticPolicyProvider(new Torritix.TrustedDevice.LogHelper(null), () => new[]
            {
                "<?xml version=\"1.0\"?><PolicyGroups><SiemIntegrationPolicy><Repositories><Repository><Name>soc</Name>" +
                "<Connection><Uri>https://localhost/siem/soc/</Uri></Connection></Repository></Repositories></SiemIntegrationPolicy></PolicyGroups>"
            });
            provider.Initialize(null);

            var repository = provider.GetPolicy<SiemIntegrationPolicy>(SiemIntegrationPolicy.PolicyName).Repositories.Single();
            Assert.Equal("https://localhost/siem/soc/", repository.Connection.Uri);
        }

        public void Dispose()
        {
            // The proxy is stopped and disposed before the agent it was built on, and the override
            // keys are deleted even when a test failed.
            _proxy.StopPlugin();
            _proxy.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Torritix\TrustedDevice\SecuredComponentVerificationPolicy", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Torritix\TrustedDevice\SiemIntegrationPolicy", false);
            _agent.Dispose();
            // DirectoryNotFoundException derives from IOException, so a missing folder is ignored
            // just like one whose files are still open.
            try
            {
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
