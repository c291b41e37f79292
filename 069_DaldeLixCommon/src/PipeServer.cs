/*
 * Listens on a named pipe for one inbound client at a time and reads one message per connection.
 * Each message is a fixed header followed by a payload that may be encrypted with machine-scoped
 * DPAPI; the leading bytes of the payload are a PipeMsg describing up to five offset/size slices.
 * Each non-empty slice is copied into its own array, and those arrays are passed with the Result
 * code to the callback. After each connection the server calls Start again, but only if the stream
 * it served is still the current one. Stop disposes the stream and clears the field, so Start can
 * later create a fresh one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;

namespace DaldeLix.Common
{
    [Obsolete("This class has been deprecated and is no longer supported. If you are looking for a pipe server substitute, please access Torritix.RPC.Transport.nupkg through Visual Studio package manager with package source set to https://packages.example/api/nuget/nuget-release-local/ and use the PipeServer class it provides.", false)]
    public class PipeServer : IDisposable
    {
        /// <summary>
        /// Every header read must carry exactly this id, or ReadPipeMsgHdr throws and the message
        /// is dropped.
        /// </summary>
        public const uint PipeHdrId = 0x4C4C4544; //header id
        /// <summary>
        /// Bit in PipeMsgHdr.Flags; when set, the payload is passed through ProtectedData.Unprotect
        /// before it is parsed.
        /// </summary>
        public const uint PipeFlagsEncrypted = 0x00000001;
        private readonly PipeMessageProc pipeCallback;
        private readonly string pipeName;
        /// <summary>
        /// Must match the entropy the sender used when protecting, or Unprotect throws and the
        /// message is dropped.
        /// </summary>
        private readonly byte[] optionalEntropy;
        /// <summary>
        /// The current listening stream; OnClientConnected compares it with the stream that
        /// connected to decide whether to restart.
        /// </summary>
        private NamedPipeServerStream pipeServer;

        public PipeServer(PipeMessageProc callback, string pipeName, byte[] optionalEntropy = null)
        {
            this.pipeName = pipeName;
            this.optionalEntropy = optionalEntropy;
            this.pipeCallback = callback;

            // Used for both the in and out buffer sizes when Start creates the stream, so a change
            // takes effect on the next Start.
            this.BufferSize = 32768;
            //only allow 1 server instance at a time initially
            this.MaxServerInstances = 1;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //graceful handling of pipe disconnect
                if (this.pipeServer != null)
                {
                    // If the pending wait completes after this, its callback finds this field null
                    // and does not call Start again.
                    this.pipeServer.Dispose();
                    //can be recreated if restarted
                    this.pipeServer = null;
                }
            }
        }

        public int BufferSize { get; set; }

        public int MaxServerInstances { get; set; }

        public Log Log { get; set; }

        public string PipeName
        {
            get { return pipeName; }
        }

        public PipeSecurity Security { get; set; }

        public void Start()
        {


            try
            {
                // The pipe is inbound only, in byte mode, with one instance; Asynchronous lets
                // BeginWaitForConnection return at once.
                pipeServer = new NamedPipeServerStream(this.pipeName,
                                                       PipeDirection.In,
                                                       1,
                                                       PipeTransmissionMode.Byte,
                                                       PipeOptions.Asynchronous,
                                                       this.BufferSize,
                                                       this.BufferSize);

                //This is to allow Users to write to the pipe
                pipeServer.SetAccessControl(this.Security);
                // The stream itself is passed as state, so the callback handles the exact instance
                // that connected even if the field has changed since.
                pipeServer.BeginWaitForConnection(OnClientConnected, pipeServer);
            }
            catch (Exception im)
            {
                // After a failure here no wait is pending, so nothing listens until Start is
                // called again.
                if (Log != null)
                {
                    Log.Debug("exception occurred starting pipe server - {0}", im.Message);
                }
            }//ignore any exception on setting up server
        }

        public void Stop()
        {
            try
            {
                // Clears the field, so a later Start builds a new stream.
                Dispose(true);
            }
            catch (Exception) { }//ignore any exception on stopping
        }

        protected virtual void OnClientConnected(IAsyncResult iar)
        {
            try
            {// Done connecting
                var pipeServer = (NamedPipeServerStream)iar.AsyncState;
                pipeServer.EndWaitForConnection(iar);

                // Read data
                PipeMsg pipeMsg;
                // Returns the whole payload, decrypted if flagged; PipeMsg is read from its
                // leading bytes, and parameter offsets are counted from the payload start.
                var buffer = ReadPipeMsg(pipeServer, out pipeMsg);

                // All five slices are validated before any copy, so one bad slice rejects the
                // whole message and the callback is never invoked for it.
                CheckParamBounds(buffer, pipeMsg.OffsetP1, pipeMsg.SizeP1);
                CheckParamBounds(buffer, pipeMsg.OffsetP2, pipeMsg.SizeP2);
                CheckParamBounds(buffer, pipeMsg.OffsetP3, pipeMsg.SizeP3);
                CheckParamBounds(buffer, pipeMsg.OffsetP4, pipeMsg.SizeP4);
                CheckParamBounds(buffer, pipeMsg.OffsetP5, pipeMsg.SizeP5);

                // A zero size gives null rather than an empty array, so the callback sees null for
                // unused slots.
                var p1 = pipeMsg.SizeP1 == 0 ? null : new byte[pipeMsg.SizeP1];
                var p2 = pipeMsg.SizeP2 == 0 ? null : new byte[pipeMsg.SizeP2];
                var p3 = pipeMsg.SizeP3 == 0 ? null : new byte[pipeMsg.SizeP3];
                var p4 = pipeMsg.SizeP4 == 0 ? null : new byte[pipeMsg.SizeP4];
                var p5 = pipeMsg.SizeP5 == 0 ? null : new byte[pipeMsg.SizeP5];

                if (p1 != null)
                {
                    Array.Copy(buffer, pipeMsg.OffsetP1, p1, 0, pipeMsg.SizeP1);
                }
                if (p2 != null)
                {
                    Array.Copy(buffer, pipeMsg.OffsetP2, p2, 0, pipeMsg.SizeP2);
                }
                if (p3 != null)
                {
                    Array.Copy(buffer, pipeMsg.OffsetP3, p3, 0, pipeMsg.SizeP3);
                }
                if (p4 != null)
                {
                    Array.Copy(buffer, pipeMsg.OffsetP4, p4, 0, pipeMsg.SizeP4);
                }
                if (p5 != null)
                {
                    Array.Copy(buffer, pipeMsg.OffsetP5, p5, 0, pipeMsg.SizeP5);
                }

                if (this.pipeCallback != null)
                {
                    // Result is passed as cmdCode. The callback runs before the pipe is closed; if
                    // it throws, the catch logs the error and closes the pipe.
                    this.pipeCallback(pipeMsg.Result, p1, p2, p3, p4, p5);
                }

                // Only one message is read per connection; closing disconnects the client.
                pipeServer.Close();
            }
            catch (Exception ioe)
            {
                if (Log != null)
                {
                    Log.Debug("exception occurred reading pipe message - {0}", ioe.Message);
                }
                ((NamedPipeServerStream)iar.AsyncState).Close();
            }//ignore the pipe message any exception on reading pipe message asynchronously
            //restart the pipe for the next client connection
            if (ReferenceEquals(this.pipeServer, iar.AsyncState))
            {
                // After Stop the field is null, so a late callback does not restart the server.
                Start();
            }
        }

        /// <summary>
        /// Call back for pipe message.
        /// </summary>
        public delegate void PipeMessageProc(uint cmdCode, byte[] p1, byte[] p2, byte[] p3, byte[] p4, byte[] p5);

        /// <summary>
        /// The header on all (encrypted) messages.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PipeMsgHdr
        {
            /// <summary>
            /// Compared against PipeHdrId.
            /// </summary>
            public uint Id;
            public uint Flags;
            /// <summary>
            /// Byte count of the payload that follows the header, before any decryption.
            /// </summary>
            public uint DataSize;
            /// <summary>
            /// Four uints in sequential layout, so Marshal.SizeOf gives a 16-byte header.
            /// </summary>
            private readonly uint Reserved;
        }

        /// <summary>
        /// The message sent/received on the pipe.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PipeMsg
        {
            /// <summary>
            /// Thirteen uints, so Marshal.SizeOf gives 52 bytes; payloads shorter than that are
            /// rejected. This class does not check MsgSize or MsgVersion.
            /// </summary>
            public uint MsgSize;
            public uint MsgVersion;
            public uint Result;            //message specific current cmd result code or 0 if unset

            public uint OffsetP1;        //offset into param buffer to data start
            public uint SizeP1;            //length of data, zero if not needed

            public uint OffsetP2;
            public uint SizeP2;

            public uint OffsetP3;
            public uint SizeP3;

            public uint OffsetP4;
            public uint SizeP4;

            public uint OffsetP5;
            public uint SizeP5;
        }

        /// <summary>
        /// Ensures a parameter lies within the message buffer.
        /// </summary>
        private static void CheckParamBounds(byte[] buffer, uint offset, uint size)
        {
            // Widening to ulong stops the sum from wrapping: offset 0xFFFFFFF0 plus size 0x20
            // gives 0x100000010 instead of 0x10. A zero size passes whatever its offset.
            if (size != 0 && (ulong)offset + size > (ulong)buffer.Length)
            {
                throw new Exception(String.Format("pipe message parameter exceeds message size - {0}", buffer.Length));
            }
        }

        /// <summary>
        /// Converts byte array into structure.
        /// </summary>
        private static T ByteToStruct<T>(byte[] bytes)
        {
            // Pinning keeps the array's address fixed while the marshaller reads from it. The
            // callers ensure the array is at least the size of T.
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            var genericStruct = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));

            handle.Free();

            return genericStruct;
        }


        /// <summary>
        /// Reads the message and optionally decrypts it.
        /// </summary>
        private byte[] ReadPipeMsg(Stream stream, out PipeMsg msg)
        {
            var msgHdr = ReadPipeMsgHdr(stream);

            var readMsg = new byte[msgHdr.DataSize];
            // A DataSize of zero gives an empty payload, which the length check below rejects when
            // it is not encrypted.
            if (stream.Read(readMsg, 0, readMsg.Length) != msgHdr.DataSize)
            {
                throw new Exception(String.Format("pipe read size did not match header - {0}", msgHdr.DataSize));
            }

            // LocalMachine scope means only data protected on the same machine can be decrypted.
            var buffer = ((msgHdr.Flags & PipeFlagsEncrypted) == PipeFlagsEncrypted) ?
                ProtectedData.Unprotect(readMsg, optionalEntropy, DataProtectionScope.LocalMachine) : readMsg;

            // The check runs on the decrypted buffer, whose length can differ from DataSize.
            if (buffer.Length < Marshal.SizeOf(typeof(PipeMsg)))
            {
                throw new Exception(String.Format("pipe message size is less than {0}", Marshal.SizeOf(typeof(PipeMsg))));
            }

            // Only the first 52 bytes are read into the struct; the full buffer is returned for
            // slicing.
            msg = ByteToStruct<PipeMsg>(buffer);

            return buffer;
        }

        /// <summary>
        /// Read message header.
        /// </summary>
        private static PipeMsgHdr ReadPipeMsgHdr(Stream stream)
        {
            // Sixteen bytes, per the header layout.
            var size = Marshal.SizeOf(typeof(PipeMsgHdr));
            var readMsgHdr = new byte[size];

            if (stream.Read(readMsgHdr, 0, readMsgHdr.Length) != size)
            {
                throw new Exception(String.Format("header size is not {0}", size));
            }

            var msgHdr = ByteToStruct<PipeMsgHdr>(readMsgHdr);
            // Checked before DataSize is used to allocate the payload.
            if (msgHdr.Id != PipeHdrId)
            {
                throw new Exception("header id is not valid");
            }
            return msgHdr;
        }
    }
}
