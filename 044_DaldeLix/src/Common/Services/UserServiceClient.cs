/*
 * Runs a background thread that keeps a duplex WCF connection open from this process's user
 * session to the user service host, and receives the host's callbacks over it. The thread builds a
 * channel factory with this object as the callback instance and registers the session id. It then
 * pings the host and waits between pings; any failure discards the factory, so the next pass
 * reconnects after a delay. Incoming ProcessRequest and OnStop callbacks go to the delegates given
 * to the constructor. Close or Dispose stops the thread and aborts the factory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.UserProcess;

namespace DaldeLix.Common.Services
{
    public sealed class UserServiceClient : BaseThread, IUserServiceClient, IDisposable
    {
        /// <summary>
        /// Signalled by OnThreadStop, so the wait between pings in OnThreadStart can end early
        /// instead of running for the full TimeBetweenPings.
        /// </summary>
        private readonly AutoResetEvent wakeUpEvent;
        private readonly Log log;
        private readonly BindingFactoryConfiguration bindingFactoryConfiguration;
        private UserServiceClient.ConnectionState connectionState;
        /// <summary>
        /// Null means there is no connection. Each failure in the loop sets it back to null, so the
        /// next pass builds a new factory, channel and registration.
        /// </summary>
        private DuplexChannelFactory<IUserServiceHost> cf;
        private IUserServiceHost proxy;

        public UserServiceClient(Log log, string uri, BindingFactoryConfiguration bindingFactoryConfiguration, UserServiceClient.MsgProc proc, StopProc stopProc)
            : base("AgentUserProcessWcfClient")
        {
            if (bindingFactoryConfiguration == null)
            {
                throw new ArgumentNullException("bindingFactoryConfiguration");
            }

            this.log = log;
            this.wakeUpEvent = new AutoResetEvent(false);
            this.EndpointUri = uri;
            // Both values are in milliseconds: 10000 is the pause before a reconnect attempt after
            // a failure, and 30000 is the longest wait between pings.
            this.TimeDelayAfterFault = 10000;
            this.TimeBetweenPings = 30000;
            // connectionState starts at its default, Disconnected, so SetConnectionState treats
            // this as no change and logs nothing.
            this.State = ConnectionState.Disconnected;
            // This id is sent with every RegisterClient, Ping and UnregisterClient call, so the
            // host can key its client list by it.
            this.SessionId = (int)Platform.Instance.GetCurrentUserSessionId();
            this.OnMsgReceived = proc;
            this.OnStopReceived = stopProc;
            this.bindingFactoryConfiguration = bindingFactoryConfiguration;
        }

        public void Dispose()
        {
            // A live factory needs Close, which both stops the thread and aborts the factory;
            // otherwise only the thread is stopped.
            if (cf != null)
            {
                Close();
            }
            else
            {
                StopThread();
            }

            if (wakeUpEvent != null)
            {
                wakeUpEvent.Close();
            }
        }

        #region IUserServiceClient Members

        public void ProcessRequest(UserProcessRequest request, UserProcessRequestData requestData)
        {   
            // The host calls this through the callback channel, because this object was passed to
            // the duplex factory as its callback instance. LastUpdate is set after the handler
            // returns, so it stays unchanged if the handler throws.
            if (OnMsgReceived != null)
            {
                OnMsgReceived(request, requestData);
            }
            LastUpdate = DateTime.Now;
        }

        public void OnStop()
        {
            if (OnStopReceived != null)
            {
                OnStopReceived();
            }
        }

        #endregion IUserServiceClient Members

        /// <summary>
        /// Delegate converted from ProcessRequest method.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="requestData">The request data.</param>
        public delegate void MsgProc(UserProcessRequest request, UserProcessRequestData requestData);

        public delegate void StopProc();

        public enum ConnectionState
        {
            Disconnected,
            Connecting,
            Connected,
            Faulted
        }

        /// <summary>
        /// The channel to the service host while connected.
        /// </summary>
        public IUserServiceHost Host => proxy;

        public string EndpointUri { get; private set; }
        public DateTime LastUpdate { get; private set; }
        public int BufferSize { get; set; }
        public int BufferPoolSize { get; set; }
        public int ReceivedMessageSize { get; set; }
        public MsgProc OnMsgReceived { get; set; }
        public StopProc OnStopReceived { get; set; }
        public int SessionId { get; set; }

        public ConnectionState State
        {
            get
            {
                return this.connectionState;
            }
            private set
            {
                this.SetConnectionState(value);
            }
        }

        public int TimeBetweenPings { get; set; }
        public int TimeDelayAfterFault { get; set; }

        public void Close()
        {
            StopThread();
            if (cf != null)
            {
                // Abort tears the factory down without a graceful closing exchange with the host.
                cf.Abort();
                cf = null;
            }
        }

        protected override void OnThreadStart()
        {
            // Each pass connects and registers when no factory exists, or otherwise reuses the
            // channel, and then pings; failures fall through to the fault delay at the bottom.
            State = ConnectionState.Connecting;
            while (!ThreadAborting)
            {
                // This stays true unless Ping returns. An exception while connecting or pinging
                // therefore leads to the Faulted state and the delay. An exception after a
                // successful ping, such as one from UnregisterClient, retries at once.
                bool faulted = true;
                try
                {
                    if (cf == null)
                    {
                        Binding binding = UserServiceHost.GetBinding(bindingFactoryConfiguration);
                        log?.Info("{0} - Binding is type {1}", "OnThreadStart", binding.GetType());
                        cf = new DuplexChannelFactory<IUserServiceHost>(this, binding, new EndpointAddress(EndpointUri));
                        proxy = cf.CreateChannel();
                        proxy.RegisterClient(SessionId);
                        State = ConnectionState.Connected;
                        LastUpdate = DateTime.Now;
                    }
                    // The ping runs on every pass, including the first one right after
                    // registration, and lets the host re-add this session if it had dropped it.
                    proxy.Ping(SessionId);
                    faulted = false;
                    
                    try
                    {
                        // The wait ends after TimeBetweenPings or when OnThreadStop sets the
                        // event; exceptions from the wait are ignored so the loop carries on.
                        wakeUpEvent.WaitOne(TimeBetweenPings);
                    }
                    catch
                    {
                    }
                    // On shutdown the session is unregistered and the factory aborted, so the host
                    // drops this client before the loop exits.
                    if (ThreadAborting)
                    {
                        proxy.UnregisterClient(SessionId);
                        State = ConnectionState.Disconnected;
                        cf.Abort();
                        cf = null;
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (EndpointNotFoundException)
                {
                    // Clearing the factory makes the next pass reconnect from scratch, and that
                    // pass also replaces the old proxy.
                    cf = null;
                }
                catch (TimeoutException)
                {
                    cf = null;
                }
                catch (CommunicationException)
                {
                    log?.Trace("connection to host was lost");
                    cf = null;
                }
                catch (Exception ex)
                {
                    log?.Error("general exception in client - {0}", ex.Message);
                    cf = null;
                }

                // A failure during shutdown skips the sleep, so the loop can end promptly.
                if ((!ThreadAborting) && (faulted))
                {
                    State = ConnectionState.Faulted;
                    Sleep(TimeDelayAfterFault);
                }
            }
        }

        protected override void OnThreadStop()
        {
            // Wakes a thread blocked in the ping wait so it can notice the abort.
            wakeUpEvent.Set();
        }

        private void SetConnectionState(ConnectionState value)
        {
            // Assigning the same state again logs nothing, so a client that keeps failing logs the
            // reconnect message only once per fault run.
            if (connectionState == value)
            {
                return;
            }

            switch (value)
            {
                case ConnectionState.Connected:
                    log?.Trace("connected to host");
                    break;

                case ConnectionState.Connecting:
                    log?.Trace("attempting to connect to host");
                    break;

                case ConnectionState.Disconnected:
                    log?.Trace("disconnected from host");
                    break;

                case ConnectionState.Faulted:
                    // TimeDelayAfterFault is in milliseconds, so the default 10000 is logged as 10
                    // seconds.
                    log?.Trace("host is not responding - will attempt to reconnect every {0} seconds", TimeDelayAfterFault / 1000);
                    break;
                default:
                    log?.Trace("setting state to {0}", value);
                    break;
            }
            connectionState = value;
        }
    }
}
