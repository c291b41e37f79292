/*
 * Receives log messages from a UDP multicast group and hands each one to a callback as text. Start
 * binds a socket to the configured port on all local interfaces with address reuse, joins the
 * group and begins an asynchronous receive. Each completed receive decodes the datagram as UTF-8,
 * passes it to OnFormattedMsg if one is set, and then starts the next receive, which keeps the
 * loop going. Stop and Dispose close the socket, and the pending receive then ends with
 * ObjectDisposedException.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;

namespace DaldeLix.Common.Services
{
    public sealed class UdpLogServiceClient : IDisposable
    {
        /// <summary>
        /// Dispose and the receive callback both lock on this object, so closing the socket cannot
        /// interleave with EndReceive and the handler call.
        /// </summary>
        private readonly object syncObject;
        /// <summary>
        /// Null until Start creates it; Stop and Dispose close it but leave the reference set.
        /// </summary>
        private UdpClient udpClient;
        private readonly string udpAddress;
        private readonly int udpPortNum;

        /// <summary>
        /// messageProc may be null; received messages are then decoded and dropped until
        /// OnFormattedMsg is assigned.
        /// </summary>
        public UdpLogServiceClient(string udpAddress, int udpPortNum, LogServiceClient.FormattedMsgProc messageProc = null)
        {
            this.syncObject = new object();
            this.OnFormattedMsg = messageProc;
            this.udpAddress = udpAddress;
            this.udpPortNum = udpPortNum;
        }

        public void Dispose()
        {
            lock (this.syncObject)
            {
                if (this.udpClient != null)
                {
                    this.udpClient.Close();
                }
            }
        }

        public LogServiceClient.FormattedMsgProc OnFormattedMsg { get; set; }
        public string UdpAddress { get; set; }
        public int UdpPort { get; set; }

        public void Start()
        {
            try
            {
                if (this.udpClient == null)
                {
                    this.udpClient = new UdpClient();
                    // ReuseAddress together with ExclusiveAddressUse set to false lets several
                    // listeners on one host bind the same port and all receive the group's
                    // datagrams; both must be set before Bind.
                    this.udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    this.udpClient.ExclusiveAddressUse = false;
                    IPEndPoint localEp = new IPEndPoint(IPAddress.Any, this.udpPortNum);
                    this.udpClient.Client.Bind(localEp);

                    // A malformed address or a failed join is caught below and only written to
                    // debug output, so Start never throws to its caller.
                    IPAddress groupAddress = IPAddress.Parse(this.udpAddress);
                    this.udpClient.JoinMulticastGroup(groupAddress);
                    this.udpClient.BeginReceive(this.OnUdpDataReceived, null);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("exception starting UpdListener - {0}", ex.Message);
            }
        }

        public void Stop()
        {
            try
            {
                if (this.udpClient != null)
                {
                    this.udpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("exception stopping socket - {0}", ex.Message);

            }
        }

        private void OnUdpDataReceived(IAsyncResult res)
        {
            // EndReceive overwrites this placeholder with the sender's endpoint, which is not used
            // afterwards.
            IPEndPoint receivedEp = new IPEndPoint(IPAddress.Any, 0);
            lock (this.syncObject)
            {
                try
                {
                    if (this.udpClient != null)
                    {
                        byte[] data = this.udpClient.EndReceive(res, ref receivedEp);
                        if (data != null)
                        {
                            string formattedMsg = Encoding.UTF8.GetString(data);
                            // Copying the property to a local means the null check and the call
                            // use the same delegate even if it is reassigned meanwhile.
                            LogServiceClient.FormattedMsgProc handler = this.OnFormattedMsg;
                            if (handler != null)
                            {
                                handler(formattedMsg);
                            }
                        }

                        // The handler runs under the lock, so a slow handler delays both the next
                        // receive and Dispose.
                        this.udpClient.BeginReceive(this.OnUdpDataReceived, null);
                    }
                }
                catch (ObjectDisposedException)
                {

                }
                catch (Exception ex)
                {
                    // A closed socket ends the loop silently through the empty catch above; any
                    // other error is logged, and a new receive is attempted so that a single bad
                    // datagram does not stop listening.
                    Debug.WriteLine("exception receiving log message - {0}", ex.Message);
                    try
                    {
                        this.udpClient.BeginReceive(this.OnUdpDataReceived, null);
                    }
                    catch (Exception restartEx)
                    {
                        Debug.WriteLine("exception restarting receive - {0}", restartEx.Message);
                    }
                }
            }
        }
    }
}
