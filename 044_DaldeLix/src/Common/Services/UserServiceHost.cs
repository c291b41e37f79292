/*
 * Hosts the endpoint that user-session processes connect to, as a single WCF service instance, and
 * keeps a list of their callback channels keyed by session id. Clients arrive through
 * RegisterClient, which also raises OnClientConnected, or are re-added silently by Ping.
 * UnregisterClient, RemoveClient, aborted broadcasts and Stop take them out. Outgoing requests go
 * to every client through BroadcastRequest, or to the client of the active session through
 * SendRequestToActiveClient, and OnStop can be signalled to one session or to all. Start must be
 * called to open the endpoint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DaldeLix.Common;
using DaldeLix.UserProcess;

namespace DaldeLix.Common.Services
{
    /// <summary>
    /// Single mode is what lets Start pass this object itself to ServiceHost. Every client call is
    /// then served by this one instance and shares its client list.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class UserServiceHost : IUserServiceHost, IDisposable
    {
        /// <summary>
        /// Holds at most one entry per session id, because each insertion goes through AddSession,
        /// which first removes any earlier entry. Every access locks this list.
        /// </summary>
        private readonly List<ServiceClient> clients;

        private ServiceHost host;
        private readonly Log log;
        private readonly BindingFactoryConfiguration bindingFactoryConfiguration;
        /// <summary>
        /// Makes Start and Stop do nothing when the host is already in the requested state.
        /// </summary>
        private bool bServiceRunning;

        public delegate void OnClientConnectProc(IUserServiceClient client, int sessionId);

        public delegate void OnClientDisconnectProc(IUserServiceClient client, int sessionId);

        public delegate void OnRequestCompleteProc(Guid pluginId, int pluginMsg, object parm1);

        public UserServiceHost(string uri, BindingFactoryConfiguration bindingFactoryConfiguration, Log log = null, OnRequestCompleteProc proc = null)
        {
            if (bindingFactoryConfiguration == null)
            {
                throw new ArgumentNullException("bindingFactoryConfiguration");
            }

            this.log = log;
            this.clients = new List<ServiceClient>();
            this.EndpointUri = uri;
            this.PluginRequestComplete = proc;
            this.bindingFactoryConfiguration = bindingFactoryConfiguration;
        }

        public string EndpointUri { get; private set; }
        public int BufferSize { get; set; }
        public int BufferPoolSize { get; set; }
        public int ReceivedMessageSize { get; set; }
        public int NumConnectedClients
        {
            get
            {
                return this.clients.Count;
            }
        }

        /// <summary>
        /// Raised only by RegisterClient, not when Ping re-adds a session.
        /// </summary>
        public OnClientConnectProc OnClientConnected;

        /// <summary>
        /// Raised only by UnregisterClient; RemoveClient, Stop and broadcast removals do not raise
        /// it.
        /// </summary>
        public OnClientDisconnectProc OnClientDisconnected;

        public OnRequestCompleteProc PluginRequestComplete { get; set; }
        
        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Errors while closing are swallowed so Dispose does not throw, and the host
                // reference is dropped either way.
                if (host != null)
                {
                    host.Close();
                }
            }
            catch (Exception)
            {
            }
            host = null;
        }

        #endregion IDisposable Members

        #region IUserServiceHost Members

        public bool Ping(int sessionId)
        {
            try
            {
                // A session missing from the list, for example after Stop cleared it or a
                // broadcast dropped it, is re-added from the caller's callback channel without
                // raising OnClientConnected. Any exception, including one from reading the current
                // operation context, is logged and gives a false result.
                IUserServiceClient proxy = OperationContext.Current.GetCallbackChannel<IUserServiceClient>();
                if (FindSession(sessionId) == null)
                {
                    AddSession(sessionId, proxy);
                }

                return (true);
            }
            catch (Exception ex)
            {
                log?.Error("exception on Ping - {0}", ex);
            }
            return (false);
        }

        public void RegisterClient(int sessionId)
        {      
            try
            {
                OperationContext currentContext = OperationContext.Current;

                log?.Trace("client connected to session: {0}", sessionId);
                // This duplex callback channel is how ProcessRequest and OnStop reach the client
                // later; AddSession replaces any older channel for the same session.
                IUserServiceClient proxy = currentContext.GetCallbackChannel<IUserServiceClient>();
                AddSession(sessionId, proxy);
                if (OnClientConnected != null)
                {
                    OnClientConnected(proxy, sessionId);
                }
            }
            catch (Exception ex)
            {
                log?.Error("exception in RegisterClient - {0}", ex);
            }
        }

        public void OnRequestComplete(UserProcessRequest request, object o, Guid pluginId, int cmd)
        {
            // Only ShowDialog and StopPlugin completions are passed on, with the arguments
            // reordered to plugin id, command and result object; other request kinds are dropped.
            switch (request)
            {
                case UserProcessRequest.ShowDialog:
                case UserProcessRequest.StopPlugin:
                    if (PluginRequestComplete != null)
                    {
                        PluginRequestComplete(pluginId, cmd, o);
                    }
                    break;

                default:
                    break;
            }

        }

        public void UnregisterClient(int sessionId)
        {
            try
            {
                OperationContext currentContext = OperationContext.Current;
                log?.Trace("client disconnected from session: {0}", sessionId);
                // The channel is read only to hand it to OnClientDisconnected; the list entry
                // itself is removed by session id.
                IUserServiceClient proxy = currentContext.GetCallbackChannel<IUserServiceClient>();
                RemoveSession(sessionId);
                if (OnClientDisconnected != null)
                {
                    OnClientDisconnected(proxy, sessionId);
                }
            }
            catch (Exception ex)
            {
                log?.Error("exception in UnregisterClient - {0}", ex);
            }
        }

        #endregion IUserServiceHost Members

        public void BroadcastRequest(UserProcessRequest request, UserProcessRequestData requestData)
        {
            // A null payload is replaced by an empty one, so clients never receive null.
            if (requestData == null)
            {
                requestData = new UserProcessRequestData();
            }

            lock (clients)
            {
                // Walking backwards lets RemoveAt drop an entry without shifting clients not yet
                // visited. With three clients, if index 2 is aborted it is removed and indexes 1
                // and 0 are still sent. Any other exception is logged and rethrown, which leaves
                // the lower-index clients unsent.
                for (int x = clients.Count - 1; x >= 0; x--)
                {
                    try
                    {
                        clients[x].Proxy.ProcessRequest(request, requestData);
                    }
                    catch (CommunicationObjectAbortedException)
                    {
                        clients.RemoveAt(x);
                    }
                    catch (Exception ex)
                    {
                        log?.Error("exception in BroadcastRequest - {0}", ex.Message);
                        throw;
                    }
                }
            }
        }

        public IUserServiceClient FindActiveClient()
        {
            // uint.MaxValue is taken to mean there is no active session, so null is returned
            // without searching.
            uint sessionId = Platform.Instance.GetActiveUserSessionId();
            if (sessionId == uint.MaxValue)
            {
                return (null);
            }
            lock (clients)
            {
                foreach (var client in clients)
                {
                    // The int session id and the uint are compared as long values, so a negative
                    // stored id never matches.
                    if (client.SessionId == sessionId)
                    {
                        return (client.Proxy);
                    }
                }
            }
            return (null);
        }

        public static Binding GetBinding(BindingFactoryConfiguration bindingFactoryConfiguration)
        {
            if (bindingFactoryConfiguration == null)
            {
                throw new ArgumentNullException("bindingFactoryConfiguration");
            }

            // This method is shared by this host and UserServiceClient, so both ends build their
            // binding from the same configuration.
            Binding binding = BindingFactory.CreateBinding(bindingFactoryConfiguration);

            return (binding);
        }

        public bool IsActiveClientConnected()
        {
            return (FindActiveClient() != null);
        }

        public void RemoveClient(uint sessionId)
        {
            // uint.MaxValue is skipped, the same no-session value FindActiveClient checks; other
            // values are cast to int to match the stored ids.
            if (sessionId != uint.MaxValue)
            {
                RemoveSession((int)sessionId);
            }
        }

        public bool SendRequestToActiveClient(UserProcessRequest request, UserProcessRequestData requestData)
        {
            IUserServiceClient client = FindActiveClient();
            // False means only that no client exists for the active session; SendRequest itself
            // either returns true or throws.
            return ((client != null) && SendRequest(client, request, requestData));
        }

        public bool SendRequest(IUserServiceClient client, UserProcessRequest request, UserProcessRequestData requestData)
        {
            try
            {
                if (requestData == null)
                {
                    requestData = new UserProcessRequestData();
                }
                client.ProcessRequest(request, requestData);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown to the caller rather than turned into a
                // false result.
                log?.Error("exception in SendRequest - {0}", ex.Message);
                throw;
            }
            return (true);
        }

        public void Start()
        {
            if (!bServiceRunning)
            {
                try
                {
                    // Any failure leaves bServiceRunning false, so a later Start tries again, and
                    // the exception reaches the caller.
                    if (String.IsNullOrEmpty(EndpointUri))
                    {
                        throw (new Exception("endpointUri can not be null or empty"));
                    }

                    Binding binding = UserServiceHost.GetBinding(bindingFactoryConfiguration);
                    log?.Info("{0} - Binding is type {1}", "Start", binding.GetType());
                    // No base addresses are given, so the endpoint is added at EndpointUri exactly
                    // as given.
                    host = new ServiceHost(this, new Uri[0]);
                    host.AddServiceEndpoint(typeof(IUserServiceHost), binding, EndpointUri);
                    host.Open();
                    bServiceRunning = true;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public void Stop()
        {
            if (bServiceRunning)
            {
                if (host != null)
                {
                    // Abort closes the endpoint without waiting for clients. The list is then
                    // cleared without raising OnClientDisconnected.
                    host.Abort();
                    host = null;
                }
                lock (clients)
                {
                    clients.Clear();
                }

                bServiceRunning = false;
            }
        }

        private void AddSession(int sessionId, IUserServiceClient proxy)
        {
            lock (clients)
            {
                // Removing first, inside the same lock, keeps one entry per session. The nested
                // lock in RemoveSession is allowed because a thread can re-enter a lock it already
                // holds.
                this.RemoveSession(sessionId);
                clients.Add(new ServiceClient(sessionId, proxy));
            }
        }

        public void SignalOnStop(uint sessionId)
        {
            log?.Trace("SignalOnStop - Enter");
            // FindSession takes and releases the lock itself, so the OnStop call below runs
            // outside it.
            ServiceClient client = this.FindSession((int)sessionId);
            if (client != null)
            {
                log?.Info("{0} - Signaled OnStop to sessionId {1}", "SignalOnStop", sessionId);
                client.Proxy.OnStop();
            }
            else
            {
                log?.Info("{0} - No client attached to sessionId {1}", "SignalOnStop", sessionId);
            }
            log?.Trace("SignalOnStop - Exit");
        }

        public void SignalOnStopAll()
        {
            log?.Trace("SignalOnStopAll - Enter");
            lock (clients)
            {
                // The lock is held while each client is called. An exception from one client
                // propagates, and the remaining clients are not signalled.
                foreach (ServiceClient client in this.clients)
                {
                    log?.Info("{0} - Signaling sessionId {1} to stop", "SignalOnStopAll", client.SessionId);
                    client.Proxy.OnStop();
                }
            }
            log?.Trace("SignalOnStopAll - Exit");
        }

        private ServiceClient FindSession(int sessionId)
        {
            lock (clients)
            {
                foreach (ServiceClient client in this.clients)
                {
                    if (client.SessionId == sessionId)
                    {
                        return (client);
                    }
                }
            }
            return null;
        }

        private void RemoveSession(int sessionId)
        {
            lock (clients)
            {
                // Only the first match is removed, and the break leaves the loop before the
                // enumerator moves over the changed list.
                foreach (var client in clients)
                {
                    if (client.SessionId == sessionId)
                    {
                        clients.Remove(client);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a session id with that session's callback channel; neither changes after creation.
        /// </summary>
        private class ServiceClient
        {
            public readonly int SessionId;
            public readonly IUserServiceClient Proxy;
            
            public ServiceClient(int sessionId, IUserServiceClient proxy)
            {
                SessionId = sessionId;
                Proxy = proxy;
            }
        }
    }
}
