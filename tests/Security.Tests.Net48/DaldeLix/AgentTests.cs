/*
 * Runs the agent against an AgentTestbed that builds and signs a test plug-in into its own folder,
 * and checks loading, starting, stopping and signature rejection. Each agent test builds its
 * configuration with Config, then polls plug-in state through WaitFor and Field, which read public
 * bool fields of the plug-in by reflection. The user-process tests also sign the user executable
 * and its IPC library and register the testbed certificate before starting the agent. The last
 * tests cover attribute lookup on a nested class and delivery of an event after one of its
 * handlers throws.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.Extensions;
using DaldeLix.Common.Factories;
using DaldeLix.Common.Services;
using DaldeLix.Interfaces;

namespace Security.Tests.Net48.DaldeLixFramework
{
    /// <summary>
    /// The agent under Mono: plug-ins from a signed test plug-in folder, started and stopped by the configured
    /// loader, and the user process (DaldeLix.exe) answering a message-box request over the agent's channel.
    /// </summary>
    public class AgentTests
    {
        [Fact]
        public void AgentStartsSignedPluginsFromItsFolderAndStopsThem()
        {
            using (var testbed = new AgentTestbed())
            {
                testbed.BuildPlugin(sign: true);
                using (var agent = new Agent(Config(testbed, PluginLoaderType.LoadAllStartAll)))
                {
                    // RunAndBlock blocks until StopAgent is called, so it runs on its own thread
                    // and the test joins it with a 30 second limit.
                    var run = new Thread(agent.RunAndBlock);
                    run.Start();
                    // WaitForPlugin returns only once the plug-in is found by id and the agent
                    // reports IsStarted, so the assertions below do not race the startup thread.
                    var publisher = WaitForPlugin(agent);

                    // The plug-in found by the IServiceProvider type answers "published" even for
                    // a null service type, which shows the agent's type lookup reaches the loaded
                    // plug-in.
                    Assert.Equal("published", ((IServiceProvider)agent.FindPluginByType(typeof(IServiceProvider))).GetService(null));
                    Assert.True(WaitFor(() => Field(publisher, "Started")));

                    agent.StopAgent();
                    Assert.True(run.Join(30000));
                    // Stopped is read right after the join, with no polling, so the plug-in must
                    // be stopped before RunAndBlock returns.
                    Assert.True(Field(publisher, "Stopped"));
                    Assert.Equal(AgentState.Stopped, agent.State);
                }
            }
        }

        [Fact]
        public void LoadOnlyLeavesPluginsForTheAgentToStart()
        {
            using (var testbed = new AgentTestbed())
            {
                testbed.BuildPlugin(sign: true);
                using (var agent = new Agent(Config(testbed, PluginLoaderType.LoadOnly)))
                {
                    agent.Start();
                    var publisher = (IAgentPlugin)agent.FindPluginById(AgentTestbed.PublisherId);
                    // The pause gives a loader that started plug-ins on its own time to do so;
                    // under LoadOnly, Started must still be false afterwards.
                    Thread.Sleep(500);
                    Assert.False(Field(publisher, "Started"));

                    Assert.True(agent.StartPlugin(publisher));
                    Assert.True(WaitFor(() => Field(publisher, "Started")));
                    agent.Stop();
                }
            }
        }

        [Fact]
        public void PluginsSignedByAnUnlistedCertificateOrChangedAfterSigningAreNotLoaded()
        {
            using (var testbed = new AgentTestbed())
            {
                var plugin = testbed.BuildPlugin(sign: true);
                var listed = new PluginManager(new[] { testbed.CertificateHash }, PluginValidationSchema.HashAndTrustedCert);
                var unlisted = new PluginManager(new[] { new byte[20] }, PluginValidationSchema.HashAndTrustedCert);
                // The same signed file passes or fails depending only on which hash list the
                // manager holds.
                Assert.True(listed.IsAssemblySignedAndTrusted(plugin, false));
                Assert.False(unlisted.IsAssemblySignedAndTrusted(plugin, false));

                var bytes = File.ReadAllBytes(plugin);
                // Flipping all bits of one byte after signing changes the file contents, so the
                // check that passed above must now fail.
                bytes[0x600] ^= 0xFF;
                File.WriteAllBytes(plugin, bytes);
                Assert.False(listed.IsAssemblySignedAndTrusted(plugin, false));

                using (var agent = new Agent(Config(testbed, PluginLoaderType.LoadAllStartAll)))
                {
                    agent.Start();
                    // The agent applies the same check while loading, so the altered plug-in is
                    // never registered and lookup by id gives null.
                    Assert.Null(agent.FindPluginById(AgentTestbed.PublisherId));
                    agent.Stop();
                }
            }
        }

        [Fact]
        public void UserProcessShowsTheMessageBoxAndAnswersTheAgent()
        {
            using (var testbed = new AgentTestbed())
            {
                testbed.BuildPlugin(sign: true);
                var bin = AppDomain.CurrentDomain.BaseDirectory;
                // The user process executable and its library are signed with the testbed
                // certificate, and TrustAsPublisher registers that certificate before the agent
                // starts.
                testbed.Sign(Path.Combine(bin, "DaldeLix.exe"));
                testbed.Sign(Path.Combine(bin, "IPCLib.dll"));
                testbed.TrustAsPublisher();

                var config = Config(testbed, PluginLoaderType.LoadAllStartAll);
                config.UserProcessExecutable = "DaldeLix.exe";
                string reply = null;
                using (var replied = new ManualResetEvent(false))
                using (var agent = new Agent(config))
                {
                    // The handler stores the event's Tag as the reply and releases the wait below;
                    // it runs on whatever thread raises the event.
                    agent.RegisterForEvent(AgentTestbed.ReplyEvent, (s, e) =>
                    {
                        reply = (string)e.Tag;
                        replied.Set();
                    });
                    agent.Start();
                    var agentPluginId = new Guid(AgentTestbed.PublisherId);

                    // The display request is sent synchronously and must be accepted; the answer
                    // arrives later through ReplyEvent.
                    Assert.True(agent.SendUserProcessRequest(UserProcessRequest.PluginSyncMsg,
                        new UserProcessRequestData(UserProcessConstants.BaseUserProcessPluginID, (int)UserRequest.DisplayMessageBox, "Header", "Body", agentPluginId)));

                    // the message box stays until it is closed: close it until the answer comes back
                    for (var i = 0; i < 30 && !replied.WaitOne(1000); i++)
                    {
                        // A close request is sent only after a one-second wait without a reply,
                        // for at most 30 tries.
                        agent.SendUserProcessRequest(UserProcessRequest.PluginAsyncMsg, new UserProcessRequestData(UserProcessConstants.BaseUserProcessPluginID, (int)UserRequest.CloseMessageBox));
                    }

                    // The reply is the request code followed by a colon and nothing after it.
                    Assert.Equal((int)UserRequest.DisplayMessageBox + ":", reply);
                    agent.Stop();
                }
            }
        }

        [Fact]
        public void StoppingTheUserProcessOfASessionEndsItWithoutError()
        {
            using (var testbed = new AgentTestbed())
            {
                testbed.BuildPlugin(sign: true);
                var bin = AppDomain.CurrentDomain.BaseDirectory;
                testbed.Sign(Path.Combine(bin, "DaldeLix.exe"));
                testbed.Sign(Path.Combine(bin, "IPCLib.dll"));
                testbed.TrustAsPublisher();

                var config = Config(testbed, PluginLoaderType.LoadAllStartAll);
                config.UserProcessExecutable = "DaldeLix.exe";
                using (var agent = new Agent(config))
                {
                    agent.Start();
                    Assert.True(agent.SendUserProcessRequest(UserProcessRequest.PluginAsyncMsg, new UserProcessRequestData(UserProcessConstants.BaseUserProcessPluginID, (int)UserRequest.CloseMessageBox)));
                    // The host is read from the private field userServiceHost by reflection;
                    // renaming that field makes GetField return null and the test fail with a
                    // NullReferenceException.
                    var host = (IAgentUserServiceHost)typeof(Agent).GetField("userServiceHost", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(agent);

                    // the user process exits on the stop signal, and its exit handler drops its session too
                    host.StopUserProcess();

                    Assert.True(WaitFor(() => !agent.IsUserProcessRunning));
                    agent.Stop();
                }
            }
        }

        [Fact]
        public void PluginAttributeDiscoveryTakesTheDescriptorOfAPluginWithoutResources()
        {
            // Described carries both a Plugin and a Descriptor attribute; the description read
            // through PluginAttribute must come from the Descriptor.
            Assert.Equal("Described plug-in", typeof(Described).GetAttribute<PluginAttribute>().Description);
        }

        [Fact]
        public void AttributeLookupByItsBaseTypeFindsThePluginAttribute()
        {
            // GetAttribute asked for the base type PluginInfo still finds the Plugin attribute,
            // whose Name is its second constructor argument.
            Assert.Equal("Described", typeof(Described).GetAttribute<PluginInfo>().Name);
        }

        [Fact]
        public void AThrowingSubscriberDoesNotKeepTheNextFromTheEvent()
        {
            using (var reached = new ManualResetEvent(false))
            {
                // The multicast delegate's first handler throws, so the second is reached only if
                // AsyncFireAndForget keeps invoking handlers after a failure.
                EventHandler<string> raised = (s, e) => throw new InvalidOperationException(e);
                raised += (s, e) => reached.Set();
                raised.AsyncFireAndForget(this, "raised", CancellationToken.None);
                Assert.True(reached.WaitOne(5000));
            }
        }

        [Plugin("{6D0F3A52-1B4C-4E7A-9F83-2C5D7E9A1B04}", "Described")]
        [Descriptor(Description = "Described plug-in")]
        private sealed class Described
        {
        }

        /// <summary>
        /// Each call uses fresh Guids, limits plug-in discovery to the testbed folder, turns
        /// registry loading off and puts logs beside the plug-in folder.
        /// </summary>
        private static AgentConfigWindows Config(AgentTestbed testbed, PluginLoaderType loaderType)
        {
            return new AgentConfigWindows(testbed.Company, Guid.NewGuid(), Guid.NewGuid())
            {
                ProductName = "Agent",
                ServiceName = testbed.Company + "Agent",
                PluginWildcards = new[] { Path.Combine(testbed.PluginFolder, "DaldeLix.Plugin.*.dll") },
                ValidCertificateHashes = new[] { testbed.CertificateHash },
                PluginValidationSchema = PluginValidationSchema.HashAndTrustedCert,
                AgentPluginLoaderType = loaderType,
                AllowRegistryPluginLoading = false,
                DesiredBindingTypeRequested = BindingTypeRequested.ValidatedNamedPipeBinding,
                LogDirectory = Path.Combine(testbed.PluginFolder, "..", "logs")
            };
        }

        private static IFrameworkPlugin WaitForPlugin(Agent agent)
        {
            IFrameworkPlugin plugin = null;
            // The lambda assigns plugin as a side effect, so the last found instance is returned
            // once both conditions hold.
            Assert.True(WaitFor(() => (plugin = agent.FindPluginById(AgentTestbed.PublisherId)) != null && agent.IsStarted));
            return plugin;
        }

        /// <summary>
        /// GetField returns null for a missing or non-public field, which makes this throw; a
        /// non-bool field throws on the cast.
        /// </summary>
        private static bool Field(object plugin, string name) => (bool)plugin.GetType().GetField(name).GetValue(plugin);

        /// <summary>
        /// The condition is checked before each sleep, so an already true condition returns at
        /// once; at most 100 checks 100 ms apart give about ten seconds.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100; i++)
            {
                if (condition())
                {
                    return true;
                }

                Thread.Sleep(100);
            }

            return false;
        }
    }
}
