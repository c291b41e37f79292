/*
 * Starts an agent with the IPC server, policy proxy, indicators-of-attack and secure event log
 * plug-ins, waits for the server to be Started and the indicators plug-in to be in Error, then
 * connects a client and checks what it relays. Requests name a plug-in by GUID and return tasks
 * read through Result. Statuses pushed by the agent arrive through the Callbacks object handed to
 * the client, which queues each one in a blocking collection that the test takes from with a
 * timeout. The client is disposed before the agent is stopped.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.PluginSource;
using Torritix.TrustedDevice.Agent.Plugin.IPCServer;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.IPC.Service.Client;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Security.Tests.Net48.TrustedDevice.Platform
{
    /// <summary>
    /// The console's IPC client (100) calls the agent's IPC plug-in (095) over the named pipe; the plug-in answers
    /// from the plug-in the call names (here the indicators of attack plug-in, which has no secure event log to read).
    /// </summary>
    public class IpcServerTests
    {
        /// <summary>
        /// Every request below, and the lookup of the plug-in itself, address the
        /// indicators-of-attack plug-in by this GUID.
        /// </summary>
        private static readonly Guid IoA = new Guid("88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B");

        [Fact]
        public void A_client_gets_the_answer_of_the_plugin_over_the_pipe()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ipc-" + Guid.NewGuid().ToString("N"));
            var files = new[]
            {
                "Torritix.TrustedDevice.Agent.Plugin.IPCServer.dll", "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll",
                "Torritix.TrustedDevice.Agent.Plugin.IOA.dll", "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll"
            };
            using (var agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
                   {
                       ProductName = "IpcTests", AgentDataDirectory = folder, LogRootFolder = folder, AllowUnelevatedExecution = true,
                       AutoLoadPlugins = false, AllowRegistryPluginLoading = false, PluginValidationSchema = PluginValidationSchema.AllowInvalid,
                       CustomPluginSources = new PluginSourcesBuilder<DaldeLix.Interfaces.IAgentPlugin>(null)
                           .AddDirectory(AppDomain.CurrentDomain.BaseDirectory, files).Build().Cast<IPluginSource>().ToList()
                   }))
            {
                agent.Start();
                // These are direct casts: a plug-in of another type throws here, while a missing
                // one gives null and fails in the loop below with NullReferenceException.
                var server = (NamedPipeIPCServer)agent.FindPluginByGuid(new Guid(NamedPipeIPCServer.PluginId));
                var ioa = (TrustedDevicePluginBase)agent.FindPluginByGuid(IoA);
                // The loop has an empty body and waits up to 30 s for the server to be Started and
                // the indicators plug-in to be in Error, the state it is expected to hold. On
                // timeout it simply ends, and the assertions below fail.
                for (var end = DateTime.UtcNow.AddSeconds(30);
                     (server.GetManagerState() != ManagerState.Started || ioa.GetManagerState() != ManagerState.Error) && DateTime.UtcNow < end;
                     Thread.Sleep(50))
                {
                }

                var callbacks = new Callbacks();
                using (var client = new SecurityCenterIPCServiceClient(callbacks))
                {
                    client.Connect(10000);
                    Assert.True(client.Proxy.RegisterForStatusNotification().Result);

                    // The plug-in's own status: it reported that it found no secure event log
                    var status = client.Proxy.GetLastStatus(IoA).Result;
                    Assert.Equal(IpcStatusType.Error, status.MessageType);
                    Assert.Contains("Secure Event Log", status.Message);

                    // The answer is a plain Message, not an Error, even though the plug-in's last
                    // status was Error.
                    var started = client.Proxy.PerformPrimaryAction(IoA).Result;
                    Assert.Equal(IpcStatusType.Message, started.MessageType);
                    Assert.Equal("Set event to perform Indicators of Attack", started.Message);

                    // A plug-in outside the list gets the IPC plug-in's refusal; the queued statuses come back through the callback
                    // The event count is the secure event log plug-in's own
                    var sel = (IEventQueueController)agent.FindPluginByGuid(new Guid("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283"));
                    // The direct cast throws if that GUID finds a plug-in without
                    // IEventQueueController; the count read from the plug-in must equal the one
                    // relayed over the pipe.
                    Assert.Equal(sel.GetEventLogCount(), client.Proxy.GetEventLogCount().Result.EventLogCount);

                    // The IPC server's own GUID is not a plug-in it answers for, so the reply
                    // message starts with "Unknown plugin".
                    Assert.StartsWith("Unknown plugin", client.Proxy.PerformPrimaryAction(new Guid(NamedPipeIPCServer.PluginId)).Result.Message);
                    // Wait covers only the request; the resent status comes back through the
                    // callback, so TryTake waits up to 10 000 ms for it.
                    client.Proxy.ResendQueuedNotifications(IoA).Wait();
                    Assert.True(callbacks.Received.TryTake(out var resent, 10000));
                    // OriginalNotification false marks a resent status, which still carries the
                    // earlier secure event log error.
                    Assert.False(resent.OriginalNotification);
                    Assert.Contains("Secure Event Log", resent.Message);
                }

                agent.Stop();
            }
        }

        /// <summary>
        /// The service calls ReportStatus, which may run on a thread other than the test's;
        /// BlockingCollection lets TryTake block until an item is added.
        /// </summary>
        private sealed class Callbacks : ISecurityCenterIPCServiceCallback
        {
            public BlockingCollection<IpcStatusEventArgs> Received { get; } = new BlockingCollection<IpcStatusEventArgs>();

            public void ReportStatus(Guid pluginGuid, IpcStatusEventArgs ipcStatus) => Received.Add(ipcStatus);
        }
    }
}
