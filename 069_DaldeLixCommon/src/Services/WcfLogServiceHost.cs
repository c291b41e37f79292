namespace DaldeLix.Common.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;

    /// <summary>
    /// Log WCF service.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal sealed class WcfLogServiceHost : IWcfLogService, System.IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Holds a collection of clients.
        /// </summary>
        private readonly List<ServiceClient> clients;
        
        /// <summary>
        /// Holds the collection of log messages currently in the system.
        /// </summary>
        private readonly List<Log.LogEventArgs> logMsgs;

        /// <summary>
        /// The binding factory configuration used for creation of bindings.
        /// </summary>
        private readonly BindingFactoryConfiguration bindingFactoryConfiguration;

        /// <summary>
        /// The service host.
        /// </summary>
        private ServiceHost host;

        /// <summary>
        /// Whether the service is running.
        /// </summary>
        private bool bServiceRunning;
        #endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WcfLogServiceHost"/> class.
        /// </summary>
        /// <param name="uri">The uri e.g. net.pipe://localhost/lorvenia</param>
        public WcfLogServiceHost(string uri)
        {
            this.clients = new List<ServiceClient>();
            this.logMsgs = new List<Log.LogEventArgs>();
            this.EndpointUri = uri;
            // LogMessage drops the oldest messages beyond this count; 100 is the starting cap.
            this.MaxLogMsgs = 100;
            // The standard named-pipe binding with security mode None, so no transport security is
            // applied on the pipe.
            this.bindingFactoryConfiguration = new BindingFactoryConfiguration
            {
                DesiredBindingType = BindingTypeRequested.NetNamedPipeBinding,
                PipeSecurity = new NetNamedPipeSecurity { Mode = NetNamedPipeSecurityMode.None },
            };
        }

        #endregion Private Constructors

        #region Private Properties

        /// <summary>
        /// Session structure.
        /// </summary>
        private class ServiceClient
        {
            #region Public Fields

            /// <summary>
            /// The session identifier.
            /// </summary>
            public readonly string SessionId;

            /// <summary>
            /// The callback proxy.
            /// </summary>
            public readonly IWcfLogServiceCallback Proxy;

            #endregion Public Fields

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="ServiceClient"/> class.
            /// </summary>
            /// <param name="s">The sessid.</param>
            /// <param name="proxy">The callback proxy.</param>
            public ServiceClient(string s, IWcfLogServiceCallback proxy)
            {
                this.SessionId = s;
                this.Proxy = proxy;
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// Gets or sets the sub system filters.
            /// </summary>
            /// <value>
            /// The filters.
            /// </value>
            public string[] SubSystemFilters { get; set; }

            /// <summary>
            /// Gets or sets the verbosity.
            /// </summary>
            /// <value>
            /// The verbosity.
            /// </value>
            public int Verbosity { get; set; }
            #endregion Properties
        }
        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Gets the endpoint.
        /// </summary>
        /// <value>
        /// The endpoint.
        /// </value>
        public string EndpointUri { get; private set; }

        /// <summary>
        /// Gets or sets the maximum log messages.
        /// </summary>
        /// <value>
        /// The maximum log messages.
        /// </value>
        public int MaxLogMsgs { get; set; }

        /// <summary>
        /// Gets the number of queued msgs.
        /// </summary>
        /// <value>
        /// The number of queued msgs.
        /// </value>
        public int NumQueuedMsgs
        {
            get
            {
                // Locks the list itself, the same object LogMessage, RegisterClient and Stop lock.
                lock (this.logMsgs)
                {
                    return this.logMsgs.Count;
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a binding.
        /// </summary>
        /// <param name="bindingFactoryConfiguration">Configuration to use for the dynamic binding.</param>
        /// <returns>
        /// A valid binding (not a Validated binding).
        /// </returns>
        /// <exception cref="System.TypeLoadException">
        /// Thrown if the assembly could not be loaded.
        /// </exception> 
        /// <exception cref="System.ArgumentNullException">security can not be null.
        /// </exception>
        /// <exception cref="Exceptions.DynamicBindingCreationException">Thrown if the binding could not be generated.</exception>
        public static System.ServiceModel.Channels.Binding GetBinding(BindingFactoryConfiguration bindingFactoryConfiguration)
        {
            if (bindingFactoryConfiguration == null)
            {
                throw new System.ArgumentNullException("bindingFactoryConfiguration");
            }

            return BindingFactory.CreateBinding(bindingFactoryConfiguration);
        }

        /// <summary>
        /// Returns the named pipe endpoint.
        /// </summary>
        /// <param name="serviceName">e.g. lorvenia or dca.</param>
        /// <returns>A valid endpoint.</returns>
        public static string GetEndpoint(string serviceName)
        {
            // Fixed base pipe name; a service name is appended after a dot, so "dca" gives the
            // base followed by ".dca", and null or empty gives the base alone.
            string endpoint = "net.pipe://localhost/62CF363C-6F74-4949-9B5D-FF3563424173";
            if (!string.IsNullOrEmpty(serviceName))
            {
                endpoint += "." + serviceName;
            }
            return endpoint;
        }

        /// <summary>
        /// Logs the message.
        /// </summary>
        /// <param name="e">The <see cref="Log.LogEventArgs"/> instance containing the event data.</param>
        public void LogMessage(Log.LogEventArgs e)
        {
            // The two locks are taken one after the other and never held together here.
            lock (this.logMsgs)
            {
                // Keeps at most MaxLogMsgs entries, oldest dropped first; with 100 queued and a
                // cap of 100, one is removed and the new one added. A loop, so lowering the cap
                // trims several at once. MaxLogMsgs must be at least 1, since RemoveAt(0) on an
                // empty list throws.
                while (this.logMsgs.Count >= this.MaxLogMsgs)
                {
                    this.logMsgs.RemoveAt(0);
                }

                this.logMsgs.Add(e);
            }

            lock (this.clients)
            {
                try
                {
                    // process the clients from the end - just in case a client goes away
                    int i;
                    // Walking backwards means RemoveAt(i) only shifts entries already visited.
                    for (i = this.clients.Count - 1; i >= 0; i--)
                    {
                        try
                        {
                            // FilterMessage returns true for messages to drop.
                            if (!FilterMessage(this.clients[i], e.MsgType, e.Subsystem))
                            {
                                this.clients[i].Proxy.OnLogMessage(e.MsgType, e.Subsystem, e.Msg, e.MsgDateTime);
                            }
                        }
                        catch (CommunicationObjectAbortedException)
                        {
                            // Only an aborted callback channel removes its client; any other
                            // delivery failure is ignored and the client stays registered.
                            this.clients.RemoveAt(i);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Pings this instance.
        /// </summary>
        /// <returns>
        /// true.
        /// </returns>
        public bool Ping()
        {
            try
            {
                // An unknown caller is registered here with Verbosity 0 and no subsystem filters
                // until RegisterClient or SetVerbosity changes that. Any failure returns false
                // instead of faulting the call.
                OperationContext context = OperationContext.Current;
                string guid = context.SessionId;
                IWcfLogServiceCallback cb = context.GetCallbackChannel<IWcfLogServiceCallback>();
                if (this.FindSession(guid) == null)
                {
                    this.AddSession(guid, cb); 
                }
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Registers the client to receive log messages.
        /// </summary>
        /// <param name="severity">The maximum <see cref="Log.LogMsgType"/> to receive.</param>
        /// <param name="subSystemFilters">The sub system filters.</param>
        public void RegisterClient(int severity, string[] subSystemFilters)
        {
            try
            {
                OperationContext context = OperationContext.Current;
                string guid = context.SessionId;
                IWcfLogServiceCallback cb = context.GetCallbackChannel<IWcfLogServiceCallback>();
                // AddSession replaces any existing entry for this session, so registering again
                // resets verbosity and filters to the values given here.
                ServiceClient session = this.AddSession(guid, cb);
                session.Verbosity = severity;
                // Stored as given; only SetSubsystemFilter trims trailing whitespace.
                session.SubSystemFilters = subSystemFilters;

                // now send out any necessary messages
                lock (this.logMsgs)
                {
                    // Replays the buffered history to this client only, under the same filter
                    // rules as live messages; the logMsgs lock is held for the whole replay, so
                    // LogMessage waits on it.
                    foreach (var item in this.logMsgs)
                    {                        
                        if (!FilterMessage(session, item.MsgType, item.Subsystem))
                        {
                            cb.OnLogMessage(item.MsgType, item.Subsystem, item.Msg, item.MsgDateTime);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the subsystem filter.
        /// </summary>
        /// <param name="subSystemFilters">The sub system filters.</param>
        public void SetSubsystemFilter(string[] subSystemFilters)
        {
            // Only a registered session is updated; an unknown session is ignored.
            var session = this.FindSession(OperationContext.Current.SessionId);
            if (session != null)
            {
                session.SubSystemFilters = subSystemFilters;

                if (session.SubSystemFilters != null)
                {
                    var numberOfSubSystemFilters = session.SubSystemFilters.Count();
                    for (int i = 0; i < numberOfSubSystemFilters; i++)
                    {
                        // Trims in place in the received array, so "Net " then matches a subsystem
                        // named "Net"; matching is otherwise exact and case-sensitive. A null
                        // element throws here and is not caught.
                        session.SubSystemFilters[i] = session.SubSystemFilters[i].TrimEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the verbosity.
        /// </summary>
        /// <param name="severity">The severity.</param>
        public void SetVerbosity(int severity)
        {
            var session = this.FindSession(OperationContext.Current.SessionId);
            if (session != null)
            {
                session.Verbosity = severity;
            }
        }

        /// <summary>
        /// Unregisters the client.
        /// </summary>
        public void UnregisterClient()
        {
            try
            {
                // RemoveSession ignores an unknown session id.
                this.RemoveSession(OperationContext.Current.SessionId);
            }
            catch (Exception)
            {
            }
        }

        #endregion Public Methods

        #region IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Close shuts the host down gracefully; any error is swallowed and host is cleared
                // either way.
                if (this.host != null)
                {
                    this.host.Close();
                }
            }
            catch (Exception)
            {
            }

            this.host = null;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Starts the service listening on the configured endpoint.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if the endpoint is null or empty.</exception>
        public void Start()
        {
            // Does nothing while already running.
            if (!this.bServiceRunning)
            {
                try
                {
                    if (string.IsNullOrEmpty(this.EndpointUri))
                    {
                        throw new Exception("endpointUri can not be null or empty");
                    }

                    System.ServiceModel.Channels.Binding binding = WcfLogServiceHost.GetBinding(this.bindingFactoryConfiguration);
                    // Passing the instance to ServiceHost requires InstanceContextMode.Single,
                    // which the class attribute sets; no base addresses are given because the
                    // endpoint URI is absolute.
                    this.host = new ServiceHost(this, new System.Uri[0]);
                    this.host.AddServiceEndpoint(typeof(IWcfLogService), binding, this.EndpointUri);
                    this.host.Open();
                    // Set only after Open succeeds, so a failed Start can be retried.
                    this.bServiceRunning = true;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Stops the listener.
        /// </summary>
        public void Stop()
        {
            if (this.bServiceRunning)
            {
                // Abort drops connections at once rather than closing them; clients and the buffer
                // are cleared so a restart begins empty and earlier sessions must register again.
                this.host.Abort();
                this.host = null;
                this.bServiceRunning = false;

                lock (this.clients)
                {
                    this.clients.Clear();
                }

                lock (this.logMsgs)
                {
                    this.logMsgs.Clear();
                }
            }
        }
        #endregion

#region Private Methods

/// <summary>
/// Adds the session.
/// </summary>
/// <param name="sessionId">The session unique id.</param>
/// <param name="proxy">The callback proxy.</param>
/// <returns>The new/updated session.</returns>
private ServiceClient AddSession(string sessionId, IWcfLogServiceCallback proxy)
{
    lock (this.clients)
    {
        // Removing first keeps at most one entry per session id; the new entry starts with
        // Verbosity 0 and null filters until the caller sets them.
        this.RemoveSession(sessionId);
        ServiceClient ret = new ServiceClient(sessionId, proxy);
        this.clients.Add(ret);
        return ret;
    }
}

/// <summary>
/// Finds the session.
/// </summary>
/// <param name="sessionId">The session id.</param>
/// <returns>The <see cref="ServiceClient"/> instance.</returns>
private ServiceClient FindSession(string sessionId)
{
    // The lock covers only the search; callers change the returned entry outside it.
    lock (this.clients)
    {
        foreach (var item in this.clients)
        {
            if (item.SessionId == sessionId)
            {
                return item;
            }
        }
    }

    return null;
}

/// <summary>
/// Filters the message.
/// </summary>
/// <param name="client">The client.</param>
/// <param name="msgType">Type of the MSG.</param>
/// <param name="subSystem">The sub system.</param>
/// <returns>true if the line should be filtered out.</returns>
private static bool FilterMessage(
    ServiceClient client,
    Log.LogMsgType msgType,
    string subSystem)
{
    // Messages whose numeric type exceeds the client's Verbosity are dropped; with Verbosity 10,
    // type 11 is dropped and type 10 passes.
    if ((int)msgType > client.Verbosity)
    {
        return true;
    }
    
    // The filters list subsystems to exclude; null receives all and an empty array excludes none.
    if (client.SubSystemFilters != null)
    {
        return client.SubSystemFilters.Any(obj => obj == subSystem);
    }

    return false;
}

/// <summary>
/// Removes the session.
/// </summary>
/// <param name="sessionId">The session id.</param>
private void RemoveSession(string sessionId)
{
    lock (this.clients)
    {
        foreach (var item in this.clients)
        {
            if (item.SessionId == sessionId)
            {
                this.clients.Remove(item);
                // Returning right after Remove stops the foreach before it moves on over the
                // modified list, which would throw.
                return;
            }
        }
    }
}
#endregion Private Methods
}
}
