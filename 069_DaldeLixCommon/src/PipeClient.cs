/*
 * Sends one command with up to five optional byte-array payloads to a named-pipe server on the
 * local machine. Each WriteData call opens a fresh outbound connection and wraps it in a
 * SecureStream configured from the constructor's encryption flag and entropy. It then writes,
 * waits for the server to read, and disposes the pipe, so no connection is kept between calls.
 */
using DaldeLix.Security;
using System;
using System.IO.Pipes;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;

namespace DaldeLix.Common
{
    /// <summary>
    /// The false argument makes callers compile with a warning rather than an error.
    /// </summary>
    [Obsolete("This class has been deprecated and is no longer supported. If you are looking for a pipe client substitute, please access Torritix.RPC.Transport.nupkg through Visual Studio package manager with package source set to https://artifactory.example/artifactory/api/nuget/nuget-release-local/ and use the PipeClient class it provides.", false)]
    public class PipeClient
    {

        private readonly string pipeName;
        private readonly byte[] optionalEntropy;
        private readonly bool encryptMsgs;

        public PipeClient(string pipeName,
                          bool encryptMsgs = false,
                          byte[] optionalEntropy = null)
        {
            this.pipeName = pipeName;
            this.encryptMsgs = encryptMsgs;
            this.optionalEntropy = optionalEntropy;
            // In milliseconds. Connect throws TimeoutException if no server accepts within this
            // time.
            this.ConnectTimeout = 5000;
        }

        public int ConnectTimeout { set; get; }

        public bool IsEncrypting { get { return encryptMsgs; } }
        public string PipeName { get { return pipeName; } }

        public void WriteData(uint command,
                                  byte[] p1 = null,
                                  byte[] p2 = null,
                                  byte[] p3 = null,
                                  byte[] p4 = null,
                                  byte[] p5 = null)
        {
            // "." targets the local machine, and the pipe is write-only.
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".",
                                                                          pipeName,
                                                                          PipeDirection.Out)) 
            {

                var secureStream = new SecureStream(pipe,HashAlgorithmName.SHA1);
                secureStream.EncryptedWrite = encryptMsgs;
                secureStream.OptionalEntropy = optionalEntropy;
                // The stream is configured before connecting, and the write happens only after
                // Connect succeeds.
                pipe.Connect(ConnectTimeout);

                secureStream.Write(command, p1, p2, p3, p4, p5);
                // Blocks until the server has read every byte, so disposing the pipe afterwards
                // does not cut off unread data.
                pipe.WaitForPipeDrain();
            }
        }
    }
}
