// Stand-in for the filter-manager port calls of the secure event log kernel driver (FilterConnectCommunicationPort,
// FilterGetMessage, FilterReplyMessage, CloseHandle on the port), which need the driver. The port is in-process:
// DriverPort is the driver's side; messages written from outside reach it through a file (see ReadMessageFile).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// The agent's side of the driver's communication port.
    /// </summary>
    public class WrapSafeNativeMethods
    {
        private const uint StatusPortDisconnected = 0xC0000037u;
        private const uint StatusTimeout = 0x00000102u;

        public uint FilterConnectCommunicationPort(string portName, out IntPtr port)
        {
            port = DriverPort.Connect(portName);
            return port == IntPtr.Zero ? StatusPortDisconnected : 0u;
        }

        /// <summary>
        /// Waits up to the timeout for the driver's next message.
        /// </summary>
        public uint FilterGetMessage(IntPtr port, int timeoutMilliseconds, out ulong messageId, out uint operation, out byte[] request)
        {
            messageId = 0;
            operation = 0;
            request = null;
            var message = DriverPort.Take(port, timeoutMilliseconds);
            if (message == null)
            {
                return StatusTimeout;
            }

            messageId = message.Id;
            operation = message.Operation;
            request = message.Request;
            return 0;
        }

        public uint FilterReplyMessage(IntPtr port, ulong messageId, uint status, byte[] reply)
        {
            DriverPort.Reply(messageId, status, reply);
            return 0;
        }

        public void FilterClosePort(IntPtr port)
        {
            DriverPort.Disconnect(port);
        }
    }

    /// <summary>
    /// The driver's side of the port: sends a message to the connected agent and waits for its reply.
    /// </summary>
    public static class DriverPort
    {
        private static readonly object Sync = new object();
        private static BlockingCollection<Message> _messages;
        private static readonly ConcurrentDictionary<ulong, Message> Pending = new ConcurrentDictionary<ulong, Message>();
        private static long _nextId;
        private static long _nextPort;
        private static IntPtr _port = IntPtr.Zero;
        private static Thread _messageFile;

        public static bool IsConnected
        {
            get
            {
                lock (Sync)
                {
                    return _port != IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Sends a message (operation 1: heartbeat, 2: log message) and returns the agent's status; false when
        /// no agent is connected or it did not answer in time.
        /// </summary>
        public static bool Send(uint operation, byte[] request, TimeSpan timeout, out uint status, out byte[] reply)
        {
            status = 0;
            reply = null;
            Message message;
            lock (Sync)
            {
                if (_port == IntPtr.Zero)
                {
                    return false;
                }

                message = new Message((ulong)Interlocked.Increment(ref _nextId), operation, request);
                Pending[message.Id] = message;
                _messages.Add(message);
            }

            if (!message.Answered.Wait(timeout))
            {
                Pending.TryRemove(message.Id, out _);
                return false;
            }

            status = message.Status;
            reply = message.Reply;
            return true;
        }

        internal static IntPtr Connect(string portName)
        {
            lock (Sync)
            {
                _port = new IntPtr(Interlocked.Increment(ref _nextPort));
                _messages = new BlockingCollection<Message>();
                if (_messageFile == null)
                {
                    _messageFile = new Thread(ReadMessageFile) { IsBackground = true, Name = "SelDriverPort messages" };
                    _messageFile.Start();
                }

                return _port;
            }
        }

        /// <summary>
        /// The driver's messages written from outside while the agent runs: each line appended to
        /// &lt;data&gt;/SelDriverPort/messages (data: TORRITIX_DATA, else ProgramData\Torritix) is sent, "1 &lt;heartbeat&gt;"
        /// or "2 &lt;level&gt; &lt;category&gt; &lt;text&gt;" (a log message); the line, the agent's status and its reply
        /// (base64) are appended to &lt;data&gt;/SelDriverPort/replies.
        /// </summary>
        private static void ReadMessageFile()
        {
            var data = Environment.GetEnvironmentVariable("TORRITIX_DATA");
            var folder = Path.Combine(string.IsNullOrEmpty(data) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix") : data, "SelDriverPort");
            Directory.CreateDirectory(folder);
            using (var reader = new StreamReader(new FileStream(Path.Combine(folder, "messages"), FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                reader.BaseStream.Seek(0, SeekOrigin.End);
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null)
                    {
                        Thread.Sleep(500);
                        continue;
                    }

                    var fields = line.Split(new[] { ' ' }, 4);
                    string answer;
                    try
                    {
                        var operation = uint.Parse(fields[0]);
                        var text = operation == 2 ? Encoding.Unicode.GetBytes(fields[3]) : null;
                        var request = text == null ? BitConverter.GetBytes(uint.Parse(fields[1]))
                            : new[] { uint.Parse(fields[1]), uint.Parse(fields[2]), (uint)text.Length }.SelectMany(u => BitConverter.GetBytes(u)).Concat(text).ToArray();
                        answer = Send(operation, request, TimeSpan.FromSeconds(10), out var status, out var reply)
                            ? $"{status:x8} {Convert.ToBase64String(reply ?? new byte[0])}" : "no answer";
                    }
                    catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
                    {
                        answer = "not a message";
                    }

                    File.AppendAllText(Path.Combine(folder, "replies"), line + " -> " + answer + Environment.NewLine);
                }
            }
        }

        internal static Message Take(IntPtr port, int timeoutMilliseconds)
        {
            BlockingCollection<Message> messages;
            lock (Sync)
            {
                if (port != _port)
                {
                    return null;
                }

                messages = _messages;
            }

            return messages.TryTake(out var message, timeoutMilliseconds) ? message : null;
        }

        internal static void Reply(ulong messageId, uint status, byte[] reply)
        {
            if (Pending.TryRemove(messageId, out var message))
            {
                message.Status = status;
                message.Reply = reply;
                message.Answered.Set();
            }
        }

        internal static void Disconnect(IntPtr port)
        {
            lock (Sync)
            {
                if (port == _port)
                {
                    _port = IntPtr.Zero;
                }
            }
        }

        internal sealed class Message
        {
            public Message(ulong id, uint operation, byte[] request)
            {
                Id = id;
                Operation = operation;
                Request = request;
            }

            public ulong Id { get; }

            public uint Operation { get; }

            public byte[] Request { get; }

            public uint Status { get; set; }

            public byte[] Reply { get; set; }

            public ManualResetEventSlim Answered { get; } = new ManualResetEventSlim();
        }
    }
}
