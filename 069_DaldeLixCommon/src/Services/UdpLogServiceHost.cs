/*
 * Sends formatted log messages as UTF-8 datagrams to a UDP multicast group and port. Start creates
 * the socket, joins the group and fixes the destination endpoint. LogMessage formats each event
 * with Log.FormatLogMessage and sends it, doing nothing while the socket is null, that is before
 * Start or after Stop or Dispose. Send errors are written to debug output and not rethrown.
 * GetEndpoint is a static helper that is independent of instance state.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Diagnostics;

namespace DaldeLix.Common.Services
{
    public sealed class UdpLogServiceHost : IDisposable
    {
        private readonly string udpAddress;
        private readonly int udpPort;

        private UdpClient socket;
        /// <summary>
        /// Set by Start from the group address and port, and reused for every send.
        /// </summary>
        private IPEndPoint endPoint;

        public UdpLogServiceHost(string udpAddress, int udpPort)
        {
            this.udpAddress = udpAddress;
            this.udpPort = udpPort;
        }

        public void Dispose()
        {
            if (this.socket != null)
            {
                try
                {
                    this.socket.Close();
                }
                catch (Exception)
                {
                }
            }
            // Clearing the field turns later LogMessage calls into no-ops and lets Start create a
            // fresh socket.
            this.socket = null;
        }

        public void LogMessage(Log.LogEventArgs e)
        {
            if (this.socket != null)
            {
                // Formatting happens only when a socket exists, so an unstarted host costs only
                // the null check.
                string formattedMsg = Log.FormatLogMessage(e.MsgType, e.Subsystem, e.Msg, e.MsgDateTime);
                byte[] data = Encoding.UTF8.GetBytes(formattedMsg);
                try
                {
                    this.socket.Send(data, data.Length, this.endPoint);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("exception in UdpLogServiceHost - {0}", ex.Message);
                }
            }
        }

        public void Start()
        {
            // Calling Start again does nothing while a socket exists; unlike the client, a parse
            // or join failure here propagates to the caller.
            if (this.socket == null)
            {
                this.socket = new UdpClient();
                this.socket.ExclusiveAddressUse = false;
                IPAddress groupAddress = IPAddress.Parse(this.udpAddress);
                this.socket.JoinMulticastGroup(groupAddress);
                this.endPoint = new IPEndPoint(groupAddress, this.udpPort);
            }
        }

        public void Stop()
        {
            if (this.socket != null)
            {
                this.socket.Close();
                this.socket = null;
            }
        }

        public static IPEndPoint GetEndpoint(int portNum)
        {
            string hostName = Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(hostName);

            string ip = string.Empty;
            foreach (IPAddress address in ipEntry.AddressList)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    ip = address.ToString();
                    break;
                }
            }

            return new IPEndPoint(IPAddress.Parse(ip), portNum);
        }
    }
}
