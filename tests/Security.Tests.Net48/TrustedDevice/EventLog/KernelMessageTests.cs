/*
 * Starts an agent with the policy proxy, data aggregator, secure event log and kernel message log
 * plug-ins, then plays the driver's side over DriverPort. The test waits for the plug-in to be
 * Enabled, sends a heartbeat and checks the reply, then sends a log-full message and looks for it
 * in the kernel queue. Before that, the queue keys of both queue ids are removed and a policy file
 * is written; the finally block deletes that file however the test ends.
 */
using System;
using System.Linq;
using System.Text;
using DaldeLix.Common;
using Microsoft.Win32;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Security.Tests.Net48.TrustedDevice.EventLog
{
    /// <summary>
    /// The kernel message log plug-in (024) as the agent starts it: it answers the driver's heartbeats and turns
    /// the driver's log-full messages into events of its secure event log queue.
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class KernelMessageTests
    {
        private const string KernelMsgLogId = "A154F288-3C15-4706-97F0-4473ECAA5C46";
        private static readonly Guid KernelQueueId = new Guid("{495B20F8-A58D-45E8-B56B-AAA7F995CDA9}");
        private static readonly Guid LegacyKernelQueueId = new Guid("{1B90B123-477D-4BB4-9226-762BA1EE5DA9}");

        [Fact]
        public void DriverMessagesReachTheSecureEventLog()
        {
            // Both the current and the legacy queue id are cleared; DeleteSubKeyTree with false
            // does not throw when a key is absent, so a machine where no queue exists yet passes.
            foreach (var queue in new[] { KernelQueueId, LegacyKernelQueueId })
            {
                Registry.LocalMachine.DeleteSubKeyTree($@"Software\Torritix\TrustedDevice\EventQueues\{queue}", false);
            }

            // The policy is written before the host is built, so it is already in place when the
            // plug-ins start.
            System.IO.File.WriteAllText(TrustedDeviceFixture.PolicyFile,
                "<?xml version=\"1.0\"?><PolicyGroups><BiosEventCapturePolicy encoding=\"json\">{\"BiosEventLogRetentionPeriodInDays\":30}</BiosEventCapturePolicy></PolicyGroups>");
            try
            {
                using (var host = new PluginHost(null,
                           "Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.dll", "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll",
                           "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll", "Torritix.TrustedDevice.Agent.Plugin.KernelMsgLog.dll"))
                {
                    var plugin = (TrustedDevicePluginBase)host.Agent.FindPluginByGuid(new Guid(KernelMsgLogId));
                    // Creating the queue makes a 4096-bit signing key, which takes Mono a while.
                    Assert.True(PluginHost.WaitFor(() => plugin.GetManagerState() == ManagerState.Enabled, 120000), "the kernel message log did not start");

                    // Message 1 is the heartbeat: 0x0000FFFF goes out, and the reply must carry
                    // status 0 and the value 0xFFFF0000 in its first four bytes.
                    Assert.True(DriverPort.Send(1, BitConverter.GetBytes(0x0000FFFFu), TimeSpan.FromSeconds(10), out var status, out var reply));
                    Assert.Equal(0u, status);
                    Assert.Equal(0xFFFF0000u, BitConverter.ToUInt32(reply, 0));

                    var message = new DtdSelLogmessage { Level = 1, Category = 3, MessageText = "Log file is full, preventing deletion of records" };
                    // Message 2 carries the log-full text as the byte blob made by
                    // CreateBlobFromMessage; only the status is checked, and the reply is
                    // discarded.
                    Assert.True(DriverPort.Send(2, message.CreateBlobFromMessage(), TimeSpan.FromSeconds(10), out status, out _));
                    Assert.Equal(0u, status);

                    // The queue is opened through whichever plug-in implements
                    // ISecureEventLogPlugin; the cast gives access to Fetch and Validate.
                    var queue = (IConsumerEventQueue)host.Agent.FindPluginByType<ISecureEventLogPlugin>().OpenQueue(KernelQueueId);
                    // Single fails when the kernel log record is missing or appears more than
                    // once, so the record must be unique among the fetched system notifications.
                    var kernel = queue.Fetch().OfType<SystemNotificationEventRecord>()
                        .Single(e => e.MessageId == (ushort)SystemNotificationEventRecordSystemMessageId.KernelLogMessage);
                    // The record's Data holds the message text as UTF-8 bytes, and the log-full
                    // message is expected to be raised to Error severity.
                    Assert.Equal(message.MessageText, Encoding.UTF8.GetString(kernel.Data));
                    Assert.Equal(EventSeverity.Error, kernel.Severity);
                    queue.Validate();
                }
            }
            finally
            {
                System.IO.File.Delete(TrustedDeviceFixture.PolicyFile);
            }
        }
    }
}
