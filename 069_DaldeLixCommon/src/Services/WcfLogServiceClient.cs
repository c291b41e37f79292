/*
 * Keeps a duplex WCF connection to a log service alive on a background thread and receives log
 * messages through the callback interface. The thread loop builds the channel factory on demand
 * and registers with the current verbosity and subsystem filters. It then pings and waits on an
 * event between pings. Any failure drops the factory so that a later pass reconnects after a
 * delay, and stopping the thread sets the event so the wait ends early and the client unregisters.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Log = DaldeLix.Instrumentation.Log;

namespace DaldeLix.Common.Services
{
    sealed class WcfLogServiceClient : BaseThread, IWcfLogServiceCallback, IDisposable
    {
        private readonly AutoResetEvent wakeUpEvent;
        private DuplexChannelFactory<IWcfLogService> cf;
        private IWcfLogService proxy;
        private string[] subSystemFilters;
        private Log.LogMsgType verbosity;
        private readonly BindingFactoryConfiguration bindingFactoryConfiguration;

        private WcfLogServiceClient(string uri) : base("LogServiceWcfClient")
        {
            wakeUpEvent = new AutoResetEvent(false);
            EndpointUri = uri;
            // Both values are in milliseconds: ten seconds between reconnect attempts and thirty
            // seconds between pings.
            TimeDelayAfterFault = 10000;
            TimeBetweenPings = 30000;
            Verbosity = Log.LogMsgType.Info;
            // Named pipe binding with pipe security mode None, used for every channel factory this
            // client builds.
            bindingFactoryConfiguration = new BindingFactoryConfiguration
            {
                DesiredBindingType = BindingTypeRequested.NetNamedPipeBinding,
                PipeSecurity = new NetNamedPipeSecurity {Mode = NetNamedPipeSecurityMode.None}
            };
        }

        public WcfLogServiceClient(string uri, LogServiceClient.FormattedMsgProc proc) : this(uri)
        {
            OnFormattedMsg = proc;
        }

        public WcfLogServiceClient(string uri, LogServiceClient.MsgProc proc) : this(uri)
        {
            OnMsgReceived = proc;
        }

        public void Dispose()
        {
            // Close stops the thread first, and stopping sets wakeUpEvent, so the event is closed
            // only afterwards.
            Close();
            wakeUpEvent?.Close();
        }

        public void OnLogMessage(Log.LogMsgType msgType, string subSystem, string msg, DateTime dt)
        {
            OnMsgReceived?.Invoke(msgType, subSystem, msg, dt);
            OnFormattedMsg?.Invoke(Log.FormatLogMessage(msgType, subSystem, msg, dt));
            // A message arriving from the service shows the connection is alive, so it clears the
            // fault flag in the same way a successful ping does.
            IsWcfFaulted = false;
            LastUpdate = DateTime.Now;
        }

        public string EndpointUri { get; private set; }

        public bool IsWcfFaulted { get; private set; }

        public DateTime LastUpdate { get; private set; }

        public LogServiceClient.FormattedMsgProc OnFormattedMsg { get; set; }

        public LogServiceClient.MsgProc OnMsgReceived { get; set; }

        public string[] SubsystemFilter
        {
            get => subSystemFilters;
            set
            {
                subSystemFilters = value;

                try
                {
                    // Sent immediately only while a proxy exists. A failure is ignored because the
                    // stored value is passed to RegisterClient again on the next connection.
                    proxy?.SetSubsystemFilter(subSystemFilters);
                }
                catch
                {
                    // ignored
                }
            }
        }

        public int TimeBetweenPings { get; set; }

        /// <summary>
        /// How long to sleep between attempts to connect after WCF is faulted (unavailable)
        /// </summary>
        public int TimeDelayAfterFault { get; set; }

        public Log.LogMsgType Verbosity
        {
            get => verbosity;
            set
            {
                verbosity = value;

                try
                {
                    proxy?.SetVerbosity((int) verbosity);
                }
                catch
                {
                }
            }
        }

        public void Close()
        {
            StopThread();

            if (cf != null)
            {
                cf.Close();
                cf = null;
            }
        }

        protected override void OnThreadStart()
        {
            while (!ThreadAborting)
            {
                try
                {
                    // Set before each attempt so that any exception below leaves it true and
                    // triggers the delay at the end of the pass. Only a completed ping clears it.
                    IsWcfFaulted = true;

                    // A null factory means the client is not yet connected or was dropped after a
                    // failure. Registering passes the current verbosity and filters, so they carry
                    // over across reconnects.
                    if (cf == null)
                    {
                        var binding = WcfLogServiceHost.GetBinding(bindingFactoryConfiguration);
                        cf = new DuplexChannelFactory<IWcfLogService>(this, binding, new EndpointAddress(EndpointUri));
                        proxy = cf.CreateChannel();
                        proxy.RegisterClient((int) verbosity, subSystemFilters);
                    }

                    proxy.Ping();
                    IsWcfFaulted = false;
                    LastUpdate = DateTime.Now;

                    try
                    {
                        // Returns after TimeBetweenPings, for example 30000 ms, or earlier when
                        // OnThreadStop sets the event.
                        wakeUpEvent.WaitOne(TimeBetweenPings);
                    }
                    catch
                    {
                    }

                    if (ThreadAborting)
                    {
                        proxy.UnregisterClient();
                        cf.Close();
                        cf = null;
                    }
                }
                catch (ThreadAbortException)
                {
                    //normal condition
                }
                catch (EndpointNotFoundException)
                {
                    // Dropping the factory makes the next pass create a new channel and register
                    // again.
                    cf = null;
                }
                catch (TimeoutException)
                {
                    cf = null;
                }
                catch (CommunicationException)
                {
                    cf = null;
                }
                catch (Exception)
                {
                    cf = null;
                }

                // Example: with the service down, the ping throws, cf is cleared, and the loop
                // sleeps 10000 ms before retrying.
                if (!ThreadAborting && IsWcfFaulted)
                {
                    Sleep(TimeDelayAfterFault);
                }
            }
        }

        protected override void OnThreadStop()
        {
            wakeUpEvent.Set();
        }
    }
}
