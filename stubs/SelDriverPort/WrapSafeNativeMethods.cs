// Stand-in for the filter-manager port calls of the secure event log kernel driver (FilterConnectCommunicationPort,
// FilterGetMessage, FilterReplyMessage, CloseHandle on the port), which need the driver. The port is in-process:
// DriverPort is the driver's side.
using System;
using System.Collections.Concurrent;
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
                return _port;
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
