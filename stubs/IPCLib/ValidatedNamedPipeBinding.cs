// Stand-in for the signed IPC library's ValidatedNamedPipeBinding. WCF over named pipes works on neither runtime
// here, so this binding keeps the net.pipe addresses of its endpoints (scheme, To headers, address filters) and
// carries the messages over loopback TCP: net.pipe://host/path listens on and connects to net.tcp://host:port/path,
// the port derived from the path (PipeOverTcp.ToTcp). Duplex sessions work; the client ends with Abort().
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace IPCLib
{
    public class ValidatedNamedPipeBinding : Binding
    {
        private readonly NetTcpBinding tcp = new NetTcpBinding(SecurityMode.None);

        public NetNamedPipeSecurity Security { get; set; } = new NetNamedPipeBinding().Security;

        public long MaxBufferPoolSize
        {
            get => tcp.MaxBufferPoolSize;
            set => tcp.MaxBufferPoolSize = value;
        }

        public long MaxReceivedMessageSize
        {
            get => tcp.MaxReceivedMessageSize;
            set
            {
                tcp.MaxReceivedMessageSize = value;
                tcp.MaxBufferSize = (int)Math.Min(value, int.MaxValue);
            }
        }

        public int MaxBufferSize
        {
            get => tcp.MaxBufferSize;
            set => tcp.MaxBufferSize = value;
        }

        /// <summary>
        /// Signature hashes of the clients the real library admits; kept for the callers that set them.
        /// </summary>
        public List<string> ClientSignatureValidationHashes { get; set; }

        public override string Scheme => "net.pipe";

        public override BindingElementCollection CreateBindingElements()
        {
            return tcp.CreateBindingElements();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(Uri listenUriBaseAddress, string listenUriRelativeAddress, ListenUriMode listenUriMode, BindingParameterCollection parameters)
        {
            return base.BuildChannelListener<TChannel>(PipeOverTcp.ToTcp(listenUriBaseAddress), listenUriRelativeAddress, listenUriMode, parameters);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingParameterCollection parameters)
        {
            return new PipeOverTcpChannelFactory<TChannel>(base.BuildChannelFactory<TChannel>(parameters));
        }
    }

    /// <summary>
    /// The loopback TCP address that carries a net.pipe address.
    /// </summary>
    public static class PipeOverTcp
    {
        private const int FirstPort = 20000;
        private const int PortCount = 20000;

        public static Uri ToTcp(Uri uri)
        {
            if (uri == null || uri.Scheme != "net.pipe")
            {
                return uri;
            }

            // FNV-1a over the path: the same pipe name gives the same port in every process
            uint hash = 2166136261;
            foreach (var c in uri.AbsolutePath.ToLowerInvariant())
            {
                hash = (hash ^ c) * 16777619;
            }

            return new UriBuilder("net.tcp", uri.Host, FirstPort + (int)(hash % PortCount), uri.AbsolutePath).Uri;
        }
    }

    /// <summary>
    /// Creates the TCP channels of a net.pipe endpoint: the channel keeps the endpoint's address and connects to
    /// its TCP stand-in.
    /// </summary>
    internal sealed class PipeOverTcpChannelFactory<TChannel> : ChannelFactoryBase<TChannel>
    {
        private readonly IChannelFactory<TChannel> inner;

        public PipeOverTcpChannelFactory(IChannelFactory<TChannel> inner)
        {
            this.inner = inner;
        }

        public override T GetProperty<T>() => inner.GetProperty<T>() ?? base.GetProperty<T>();

        protected override TChannel OnCreateChannel(EndpointAddress address, Uri via) => inner.CreateChannel(address, PipeOverTcp.ToTcp(via));

        protected override void OnOpen(TimeSpan timeout) => inner.Open(timeout);

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) => inner.BeginOpen(timeout, callback, state);

        protected override void OnEndOpen(IAsyncResult result) => inner.EndOpen(result);

        protected override void OnClose(TimeSpan timeout)
        {
            base.OnClose(timeout);
            inner.Close(timeout);
        }

        protected override void OnAbort()
        {
            base.OnAbort();
            inner.Abort();
        }
    }
}
