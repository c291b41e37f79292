using System;
using System.Text;
using System.Threading;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// Handles a message of the secure event log driver: operation 1 heartbeat, 2 log message. Returns the
    /// status for the driver and the length of the reply written into the reply buffer.
    /// </summary>
    public delegate uint DtdSelProcessObjects(uint operation, byte[] requestData, byte[] replyMsg, out int replyLen);

    /// <summary>
    /// The agent's end of the secure event log driver's communication port: a thread that takes the driver's
    /// messages, hands them to the callback and sends its reply back.
    /// </summary>
    public class DtdSelInterface : IDisposable
    {
        public const string PortName = "\\DtdSelPort";
        private const int ReplyBufferSize = 4096;
        private const int WaitMilliseconds = 500;

        private readonly WrapSafeNativeMethods _nativeMethods;
        private readonly DtdSelProcessObjects _callback;
        private readonly Thread _thread;
        private readonly IntPtr _port;
        private volatile bool _stop;

        public DtdSelInterface(WrapSafeNativeMethods nativeMethods, DtdSelProcessObjects callback)
        {
            _nativeMethods = nativeMethods ?? throw new ArgumentNullException(nameof(nativeMethods));
            _callback = callback ?? throw new ArgumentNullException(nameof(callback));
            var status = _nativeMethods.FilterConnectCommunicationPort(PortName, out _port);
            if (status != 0)
            {
                throw new InvalidOperationException($"Could not connect to the driver port {PortName}: 0x{status:x}");
            }

            _thread = new Thread(Run) { IsBackground = true, Name = "DtdSelInterface" };
            _thread.Start();
        }

        /// <summary>
        /// The id of the connected port.
        /// </summary>
        public ulong PortID => (ulong)_port.ToInt64();

        private void Run()
        {
            while (!_stop)
            {
                if (_nativeMethods.FilterGetMessage(_port, WaitMilliseconds, out var messageId, out var operation, out var request) != 0)
                {
                    continue;
                }

                var reply = new byte[ReplyBufferSize];
                uint status;
                int replyLength = 0;
                try
                {
                    status = _callback(operation, request, reply, out replyLength);
                }
                catch (Exception)
                {
                    status = 0xC0000001u;
                }

                var replyBytes = new byte[Math.Max(0, replyLength)];
                Array.Copy(reply, replyBytes, replyBytes.Length);
                _nativeMethods.FilterReplyMessage(_port, messageId, status, replyBytes);
            }
        }

        public void StopInterfaceThread()
        {
            _stop = true;
            if (_thread.IsAlive && _thread != Thread.CurrentThread)
            {
                _thread.Join(WaitMilliseconds * 4);
            }
        }

        public void Dispose()
        {
            StopInterfaceThread();
            _nativeMethods.FilterClosePort(_port);
        }
    }

    /// <summary>
    /// Heartbeat message of the driver: one 32-bit value, answered with its complement.
    /// </summary>
    public class DtdSelHeartbeat
    {
        public uint HeartBeat { get; set; }

        public uint LoadHeartbeatFromBlob(byte[] blob)
        {
            if (blob == null || blob.Length < sizeof(uint))
            {
                return 0xC000000Du;
            }

            HeartBeat = BitConverter.ToUInt32(blob, 0);
            return 0;
        }

        public byte[] CreateBlobFromHeartbeat() => BitConverter.GetBytes(HeartBeat);
    }

    /// <summary>
    /// Log message of the driver: level, category, text length in bytes, UTF-16 text.
    /// </summary>
    public class DtdSelLogmessage
    {
        private const int HeaderSize = 3 * sizeof(uint);

        public uint Level { get; set; }

        public uint Category { get; set; }

        public string MessageText { get; set; }

        public uint LoadMessageFromBlob(byte[] blob)
        {
            if (blob == null || blob.Length < HeaderSize)
            {
                return 0xC000000Du;
            }

            var length = BitConverter.ToUInt32(blob, 8);
            if (length > blob.Length - HeaderSize)
            {
                return 0xC000000Du;
            }

            Level = BitConverter.ToUInt32(blob, 0);
            Category = BitConverter.ToUInt32(blob, 4);
            MessageText = Encoding.Unicode.GetString(blob, HeaderSize, (int)length);
            return 0;
        }

        public byte[] CreateBlobFromMessage()
        {
            var text = Encoding.Unicode.GetBytes(MessageText ?? string.Empty);
            var blob = new byte[HeaderSize + text.Length];
            BitConverter.GetBytes(Level).CopyTo(blob, 0);
            BitConverter.GetBytes(Category).CopyTo(blob, 4);
            BitConverter.GetBytes((uint)text.Length).CopyTo(blob, 8);
            text.CopyTo(blob, HeaderSize);
            return blob;
        }
    }
}
