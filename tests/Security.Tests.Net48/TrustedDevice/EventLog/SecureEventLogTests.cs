/*
 * Tests the secure event log plug-in and the registry-backed file stream and storage accessor that
 * hold its log files. The Host fixture starts the data aggregator and secure event log plug-ins
 * once for the whole class, then waits until the log lists its queues. xUnit builds a new instance
 * for every test, so each test has its own QueueId and QueueName, and Dispose removes that queue's
 * registry key. The queue tests post, fetch and validate through OpenQueue. The other tests drive
 * RegistryFileStream, SecureStorageRegistryAccessor or the record types directly.
 */
using System;
using System.Linq;
using System.Text;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Common.Utils;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SelCrypt;

namespace Security.Tests.Net48.TrustedDevice.EventLog
{
    /// <summary>
    /// The secure event log plug-in (030) as the agent starts it, with its queues in the secure storage plug-in.
    /// </summary>
    public sealed class SecureEventLogTests : IClassFixture<SecureEventLogTests.Host>, IDisposable
    {
        private readonly Guid QueueId = Guid.NewGuid();
        private readonly string QueueName;
        private readonly PluginHost _host;
        private readonly ISecureEventLogPlugin _sel;

        public SecureEventLogTests(Host host)
        {
            _host = host.Plugins;
            _sel = host.Sel;
            // The "N" format gives 32 hex digits without hyphens and the first 8 are kept, so a
            // name reads like "Test Events 1a2b3c4d". The tampering test builds the log file's
            // path from this name.
            QueueName = "Test Events " + QueueId.ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// One agent for the class: the secure storage the log files live in is bound once per process.
        /// </summary>
        public sealed class Host : IDisposable
        {
            public Host()
            {
                Plugins = new PluginHost(null,
                    "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll",
                    "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll");
                Sel = Plugins.Agent.FindPluginByType<ISecureEventLogPlugin>();
                Assert.NotNull(Sel);
                // A list instead of null from ListQueues is taken as the sign that the log has
                // started. The fixture, and with it every test of the class, fails if that never
                // happens.
                Assert.True(PluginHost.WaitFor(() => Sel.ListQueues() != null), "the secure event log did not start");
            }

            public PluginHost Plugins { get; }

            public ISecureEventLogPlugin Sel { get; }

            public void Dispose() => Plugins.Dispose();
        }

        private IEventQueue OpenQueue(string storageFile)
        {
            // Each call makes a new SecureStorage bound to an XML data storage in the host's
            // folder. Both queue tests pass keys.xml, so they use the same storage file.
            var storage = new SecureStorage(_host.Agent, null);
            storage.Initialize(new System.Collections.Generic.Dictionary<string, dynamic>
            {
                { storage.StorageParameterName, new XmlDataStorage() },
                { storage.StorageOpenString, System.IO.Path.Combine(_host.Folder, storageFile) }
            });
            // Opens the queue with this test's QueueId and QueueName, or creates it. Events are
            // posted through the returned IEventQueue and read back by casting it to
            // IConsumerEventQueue.
            return new EventQueueHelper(null).OpenOrCreateEventQueue(_sel, null, storage, null, true, 2048, "TestSigningKey", 1024, QueueId, QueueName, 30);
        }

        [Fact]
        public void PostedEventIsReadBackVerified()
        {
            var queue = OpenQueue("keys.xml");
            Assert.NotNull(queue);

            queue.Post("test", EventSeverity.Warning, 7, Encoding.UTF8.GetBytes("hello"));

            // Fetch returns every record in the queue, including the plug-in's own system records,
            // so the posted one is picked out by its message id.
            var events = ((IConsumerEventQueue)queue).Fetch().ToList();
            var posted = events.Single(e => e.MessageId == 7);
            Assert.Equal("hello", Encoding.UTF8.GetString(posted.Data));
            Assert.Equal(EventSeverity.Warning, posted.Severity);
            // Creating the queue writes a system notification of its own, so a fresh queue already
            // holds one record before the first post.
            Assert.Contains(events, e => e is SystemNotificationEventRecord && e.MessageId == (ushort)SystemNotificationEventRecordSystemMessageId.EventQueueCreated);
            ((IConsumerEventQueue)queue).Validate();
        }

        [Fact]
        public void TamperedRecordIsRefused()
        {
            var queue = OpenQueue("keys.xml");
            queue.Post("test", EventSeverity.Information, 7, Encoding.UTF8.GetBytes("first"));
            queue.Post("test", EventSeverity.Information, 8, Encoding.UTF8.GetBytes("second"));

            // Change one byte of the second event's data ("second" -> "secone") in the stored log file.
            var file = System.IO.Path.Combine(Torritix.TrustedDevice.Common.Constants.SecureLogConfig.EventLogFolder, QueueName, QueueName + "_File.0.dlug");
            // The queue's first log file lies in a folder named after the queue inside the event
            // log folder. ReadWrite access lets the same stream read the file and write the
            // changed byte back.
            using (var stream = RegistryFileStream.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, null))
            {
                var content = new byte[stream.Length];
                stream.Read(content, 0, content.Length);
                var text = Encoding.UTF8.GetBytes("second");
                var at = IndexOf(content, text);
                Assert.True(at > 0);
                // Offset 5 from the start of "second" is its last letter. For a match at 300, the
                // write lands on byte 305.
                stream.Seek(at + 5, System.IO.SeekOrigin.Begin);
                stream.Write(new[] { (byte)'e' }, 0, 1);
            }

            // After the change, the untouched first record still reads back. The altered one is
            // left out, and exactly one corrupted-record notification is reported in its place.
            var events = ((IConsumerEventQueue)queue).Fetch().ToList();
            Assert.Contains(events, e => e.MessageId == 7);
            Assert.DoesNotContain(events, e => e.MessageId == 8);
            Assert.Single(events.OfType<SystemNotificationCorruptedRecordEventRecord>());
            // Fetch drops the bad record without throwing, while Validate over the whole queue
            // throws the tamper exception.
            Assert.Throws<SecureEventLogTamperException>(() => ((IConsumerEventQueue)queue).Validate());
        }

        [Fact]
        public void RewrittenAndShortenedFileKeepsItsLength()
        {
            var file = System.IO.Path.Combine(Torritix.TrustedDevice.Common.Constants.SecureLogConfig.EventLogFolder, QueueName, "stream.bin");
            using (var stream = RegistryFileStream.Open(file, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, null))
            {
                stream.Write(new byte[5000], 0, 5000);
            }

            using (var stream = RegistryFileStream.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, null))
            {
                // Open starts at position 0 and does not truncate, so one written byte replaces
                // the first byte and the length stays 5000 until SetLength cuts it to 100.
                stream.Write(new byte[] { 1 }, 0, 1);
                Assert.Equal(5000, stream.Length);
                stream.SetLength(100);
                Assert.Equal(100, stream.Length);
            }

            RegistryFileStream.Delete(file, null);
        }

        [Fact]
        public void FileCreatedAgainAfterItsFolderWasDeletedKeepsItsData()
        {
            var folder = System.IO.Path.Combine(Torritix.TrustedDevice.Common.Constants.SecureLogConfig.EventLogFolder, QueueName);
            var file = System.IO.Path.Combine(folder, "stream.bin");
            using (var accessor = new SecureStorageRegistryAccessor())
            {
                // The key is created and then removed along with its folder key, so the second
                // CreateKey starts from a folder that no longer exists.
                accessor.CreateKey(file);
                accessor.DeleteDirectoryKey(folder);

                accessor.CreateKey(file);
                accessor.SetValue(file, "chunk_0", new byte[] { 1 });
                Assert.Equal(new byte[] { 1 }, accessor.GetValue(file, "chunk_0"));
                accessor.DeleteDirectoryKey(folder);
            }
        }

        [Fact]
        public void WriteToAFileWhoseFolderWasDeletedFails()
        {
            var folder = System.IO.Path.Combine(Torritix.TrustedDevice.Common.Constants.SecureLogConfig.EventLogFolder, QueueName);
            using (var stream = RegistryFileStream.Open(System.IO.Path.Combine(folder, "stream.bin"), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, null))
            {
                RegistryFileStream.DirectoryDelete(folder, null);
                // ThrowsAny accepts any exception type, including derived ones; the test checks
                // only that the write fails once the folder is gone.
                Assert.ThrowsAny<Exception>(() => stream.Write(new byte[] { 1 }, 0, 1));
            }
        }

        [Fact]
        public void TwoLoopsAtOnceOverOneEventStreamEachSeeEveryEvent()
        {
            var records = new ushort[] { 7, 8 }.SelectMany(id => new RawEventData(DateTime.Now, EventSeverity.Information, 1, id, null).Serialize()).ToArray();
            using (var events = new Torritix.TrustedDevice.Sel.Consumer.EventQueueElements.EventListEnumerable(QueueId, new System.IO.MemoryStream(records), RawEventData.RecordSize))
            {
                // Zip moves two enumerators over the same object in turn. The pairs "7=7" and
                // "8=8" show that each keeps its own position, since a shared position would pair
                // 7 with 8.
                Assert.Equal(new[] { "7=7", "8=8" }, events.Zip(events, (a, b) => a.MessageId + "=" + b.MessageId).ToArray());
            }
        }

        [Fact]
        public void EqualEventsAreOneInASet()
        {
            var time = DateTime.UtcNow;
            // The two data arrays are separate instances with equal contents. A set of size one
            // therefore shows that equality and hash code do not depend on the array reference.
            var events = new System.Collections.Generic.HashSet<RawEventData>
            {
                new RawEventData(time, EventSeverity.Warning, 1, 7, Encoding.UTF8.GetBytes("hello")),
                new RawEventData(time, EventSeverity.Warning, 1, 7, Encoding.UTF8.GetBytes("hello"))
            };
            Assert.Single(events);
        }

        /// <summary>
        /// A plain search that compares the next part.Length bytes at each start and returns the
        /// first match, or -1. For 10 bytes of content and a 6-byte part, the starts run from 0 to
        /// 4.
        /// </summary>
        private static int IndexOf(byte[] content, byte[] part)
        {
            for (int i = 0; i + part.Length <= content.Length; i++)
            {
                if (content.Skip(i).Take(part.Length).SequenceEqual(part))
                {
                    return i;
                }
            }

            return -1;
        }

        public void Dispose()
        {
            // Deletes this test's queue key under LocalMachine; false means a missing key raises
            // no error.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree($@"Software\Torritix\TrustedDevice\EventQueues\{QueueId}", false);
        }
    }
}
