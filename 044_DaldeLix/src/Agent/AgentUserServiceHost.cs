/*
 * Runs a helper user process for the active Windows session and relays agent requests to it over a
 * UserServiceHost IPC server. SendRequest first calls VerifyUserProcessIsReady, which starts the
 * process if none is detected and waits for it to connect. It then records a UserSession and sends
 * the request to the active client or broadcasts it. The sessions list is shared between request,
 * exit, session-change and stop paths, and every change to it is made under syncObject. Session
 * disconnect and logoff events stop that session's process, and power events stop or restart the
 * IPC host under a separate lock. Completion callbacks from the host go to the constructor's
 * callback and then to event subscribers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

using DaldeLix.Common;
using DaldeLix.Common.Services;
using DaldeLix.Interfaces;
using DaldeLix.UserProcess.Plugins;

using Microsoft.Win32;

namespace DaldeLix.Agent
{
    [PluginInfo(Id = "{5B0E2F61-3C7A-4D8E-9A41-7F2C6B1D8E93}", Name = "AgentUserServiceHost", Version = "1.0")]
    internal sealed class AgentUserServiceHost : IAgentUserServiceHost
    {
        /// <summary>
        /// Upper bound on the one-second polls in VerifyUserProcessIsReady, so a freshly started
        /// process has about 15 seconds to connect before the request fails.
        /// </summary>
        private const int numSecondsToWaitForConnect = 15;

        /// <summary>
        /// Optional callback from the four-argument constructor; the one-argument constructor
        /// passes null. It runs before the event subscribers in OnPluginRequestComplete.
        /// </summary>
        private readonly OnPluginRequestCompleteProc requestComplete;
        /// <summary>
        /// One entry per session whose user process was started or found connected here. It is read
        /// and changed only under syncObject.
        /// </summary>
        private readonly List<UserSession> sessions;
        private readonly UserServiceHost userServiceHost;
        private readonly IAgent agent;
        /// <summary>
        /// Guards sessions. C# locks are re-entrant, so FindSessionIndex can lock it again while a
        /// caller already holds it.
        /// </summary>
        private readonly object syncObject;
        /// <summary>
        /// Kept apart from syncObject so that stopping and restarting the IPC host never waits on
        /// session work, and suspend and resume never overlap each other.
        /// </summary>
        private readonly object suspendResumeObject;
        private readonly Log log;
        private readonly string userProcessExecutable;

        /// <summary>
        /// Read only by OverrideDesiredBinding, which runs inside the constructor after this is set
        /// to the local machine hive.
        /// </summary>
        private IRegistryWrapper registryWrapper;
        /// <summary>
        /// Registry path handed to the user process, quoted, as the argument of its runuserprocess
        /// command line.
        /// </summary>
        private readonly string regKeyDataName;
        private const string bindingDowngradeRegName = "BindingDowngrade";
        /// <summary>
        /// Seconds to wait for a signalled process to exit before it is killed. Defaults to 10 and
        /// is multiplied by 1000 for WaitForExit, e.g. 10 gives 10000 ms.
        /// </summary>
        private readonly int numSecondsToWaitForUserProcessExit;

        // To detect redundant calls
        private bool disposedValue;

        public delegate void OnPluginRequestCompleteProc(Guid pluginId, int pluginMsg, object parm1);

        /// <summary>
        /// Backing multicast delegate for the explicit interface event below; add and remove
        /// combine and detach handlers on it.
        /// </summary>
        private OnPluginRequestCompleteHandler pluginRequestCompleteHandlers;

        /// <summary>
        /// The host as the agent loads it from this program: the agent's configuration is stored for the user
        /// process under the product key (HKLM\...\UserProcess), whose name the user process gets on its command line.
        /// </summary>
        public AgentUserServiceHost(IAgent agent)
            : this(agent, null, agent?.AgentConfig, StoreAgentConfig(agent))
        {
        }

        /// <summary>
        /// Visible only through IAgentUserServiceHost. Subscribers receive every completion after
        /// the constructor's callback.
        /// </summary>
        event OnPluginRequestCompleteHandler IAgentUserServiceHost.OnPluginRequestCompleteProc
        {
            add { pluginRequestCompleteHandlers += value; }
            remove { pluginRequestCompleteHandlers -= value; }
        }

        public bool IsRebootDialogActive => BaseUserProcessPlugin.IsRebootDialogActive;

        public bool IsUserProcessConnected() => userServiceHost.IsActiveClientConnected();

        bool IAgentUserServiceHost.IsUserProcessRunning(Guid userProcessMutexGuid) => IsUserProcessRunning(userProcessMutexGuid);

        /// <summary>
        /// Maps the interface-level types onto the UserProcess types. The request enum is cast
        /// through int, so both enums must share numeric values. Null request data stays null.
        /// </summary>
        public bool SendRequest(Interfaces.UserProcessRequest request, Interfaces.UserProcessRequestData requestData, bool broadcast = false, bool throwExceptions = false)
        {
            var data = requestData == null ? null : new UserProcess.UserProcessRequestData(requestData.UserProcessPluginId, requestData.Msg, requestData.Param1, requestData.Param2, requestData.AgentPluginId);
            return SendRequest((UserProcess.UserProcessRequest)(int)request, data, broadcast, throwExceptions);
        }

        /// <summary>
        /// Runs in the one-argument constructor's argument list, so it executes before the main
        /// constructor body. It XML-serialises the agent configuration under HKLM at
        /// RegPathAppProduct plus \UserProcess and returns that path. A null agent returns null,
        /// and the main constructor then throws for "agent".
        /// </summary>
        private static string StoreAgentConfig(IAgent agent)
        {
            if (agent == null)
            {
                return null;
            }

            var regKeyDataName = agent.RegPathAppProduct + @"\UserProcess";
            // The serializer is built on the runtime type, so properties of a derived
            // configuration class are written too. The root element is always named Config.
            var serializer = new System.Xml.Serialization.XmlSerializer(agent.AgentConfig.GetType(), new System.Xml.Serialization.XmlRootAttribute("Config"));
            using (var writer = new StringWriter())
            using (var key = Registry.LocalMachine.CreateSubKey(regKeyDataName))
            {
                serializer.Serialize(writer, agent.AgentConfig);
                key.SetValue(UserProcess.UserProcess.AgentConfigRegValueName, writer.ToString());
            }

            return regKeyDataName;
        }

        /// <summary>
        /// Validates all three required arguments before touching any state. The log is created
        /// before the IPC host because the host receives it. The host is started before the event
        /// subscriptions, so a session or power event never finds it unstarted.
        /// </summary>
        public AgentUserServiceHost(IAgent agent, OnPluginRequestCompleteProc proc, IAgentConfig agentConfig, string regKeyDataName)
        {
            if (null == agent)
            {
                throw new ArgumentNullException("agent");
            }

            if (null == agentConfig)
            {
                throw new ArgumentNullException("agentConfig");
            }

            if (null == regKeyDataName)
            {
                throw new ArgumentNullException("regKeyDataName");
            }

            this.agent = agent;
            userProcessExecutable = agentConfig.UserProcessExecutable;
            registryWrapper = RegistryWrapper.LocalMachine;
            this.regKeyDataName = regKeyDataName;
            numSecondsToWaitForUserProcessExit = 10;

            // Only Windows configurations carry the exit timeout; other configurations keep the
            // 10-second default.
            if (agentConfig is IAgentConfigWindows agentConfigWindows)
            {
                numSecondsToWaitForUserProcessExit = agentConfigWindows.NumberSecondsToWaitForUserProcessExit;
            }

            requestComplete = proc;
            syncObject = new object();
            suspendResumeObject = new object();
            sessions = new List<UserSession>();

            log = agent.CreateLog("User");

            // The endpoint address is derived from the agent's service name. Completions from the
            // host are routed through OnPluginRequestComplete.
            userServiceHost = new UserServiceHost(AgentInfo.GetUserServiceAddress(agent.ServiceName), SetupBindingFactoryConfiguration(agentConfig), log, new UserServiceHost.OnRequestCompleteProc(OnPluginRequestComplete));

            userServiceHost.Start();

            // adding event for session change so that we can shutdown instances of local user processes
            agent.RegisterForEvent("{B1F1608F-D309-4190-BDC0-80EBF85FD4BD}", OnSessionChangeEvent);

            // adding event for power broadcast events so that we can shutdown the ipc service before suspend and restart after a wake
            agent.RegisterForEvent("{0C8444C4-22DF-4C24-86DE-0198B828DEEF}", OnPowerBroadcastEvent);
        }

        /// <summary>
        /// Makes sure a connected user process exists for the active session, which may start it
        /// and wait up to 15 seconds. It then sends to the active client or broadcasts. Any
        /// failure, including "no active user", is logged and returns false unless throwExceptions
        /// is set.
        /// </summary>
        public bool SendRequest(UserProcess.UserProcessRequest request, UserProcess.UserProcessRequestData requestData, bool broadcast = false, bool throwExceptions = false)
        {
            try
            {
                VerifyUserProcessIsReady();

                if (true == broadcast)
                {
                    // A broadcast reports true as soon as BroadcastRequest returns; no per-client
                    // result is available here.
                    userServiceHost.BroadcastRequest(request, requestData);
                    return true;
                }

                // Returns the host's own result for the single active client.
                return userServiceHost.SendRequestToActiveClient(request, requestData);
            }
            catch (Exception ex)
            {
                if (true == throwExceptions)
                {
                    throw;
                }

                log.Error("exception occurred in SendRequest - {0}", ex.Message);
            }

            return false;
        }

        public void StopUserProcess()
        {
            // When no session is active, this is uint.MaxValue and the overload below does
            // nothing.
            var sessionId = Platform.Instance.GetActiveUserSessionId();

            StopUserProcess(sessionId);
        }

        /// <summary>
        /// uint.MaxValue means no active session and is ignored. The entry is looked up under the
        /// lock and removed by itself later, as the helper's exit handler may have removed it or
        /// changed the list in between.
        /// </summary>
        public void StopUserProcess(uint sessionId)
        {
            if (sessionId != uint.MaxValue)
            {
                UserSession session = null;
                int idx = -1;

                lock (syncObject)
                {
                    idx = FindSessionIndex(sessionId);

                    if (idx != -1)
                    {
                        session = sessions[idx];
                    }
                }

                if (session != null)
                {
                    log.Info($"StopUserProcess - Signaling stop of sessionId {sessionId}");

                    // The client is told to stop first, so the process can end by itself before
                    // the bounded wait and the kill.
                    userServiceHost.SignalOnStop(sessionId);

                    log.Info($"StopUserProcess - Signaled stop of sessionId {sessionId}");

                    if (session.Process != null)
                    {
                        if (false == session.Process.HasExited)
                        {
                            log.Info($"StopUserProcess - Waiting on {sessionId} user process to exit");
                            session.Process.WaitForExit(numSecondsToWaitForUserProcessExit * 1000);
                        }

                        // Reached only when the wait timed out. A failed kill is just traced; the
                        // handle is still disposed and cleared so session.Dispose does not try
                        // again.
                        if (session.Process != null && false == session.Process.HasExited)
                        {
                            try
                            {
                                log.Info($"StopUserProcess - User process {sessionId} did not exit killing process");
                                session.Process.Kill();
                            }
                            catch (Exception ex)
                            {
                                log?.Trace("StopUserProcess - exception stopping user process - {0}", ex.Message);
                            }

                            session.Process.Dispose();
                            session.Process = null;
                        }
                    }

                    // A process that exited in time is still attached here, so UserSession.Dispose
                    // releases its handle.
                    session.Dispose();

                    lock (syncObject)
                    {
                        // Removes by reference, so this does nothing if OnProcessExited already
                        // dropped the entry.
                        sessions.Remove(session);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the list under the lock and stops every copied session in parallel outside it, so
        /// the per-session exit waits overlap instead of adding up. An error in one session is
        /// logged and does not stop the others. The shared list is emptied only after all stops
        /// return.
        /// </summary>
        public void StopAllUserProcesses()
        {
            log.Trace("StopAllUserProcesses - Enter");

            List<UserSession> tempSessions;

            lock (syncObject)
            {
                tempSessions = new List<UserSession>(sessions);
            }

            if (tempSessions.Any() == true)
            {
                // Each iteration signals, waits, kills if needed and disposes one session, the
                // same steps StopUserProcess takes for a single session.
                Parallel.ForEach(tempSessions, (session) =>
                {
                try
                {
                    log.Info($"StopAllUserProcesses - Signaling stop of sessionId {session.SessionId}");

                    userServiceHost.SignalOnStop(session.SessionId);

                    log.Info($"StopAllUserProcesses - Signaled stop of sessionId {session.SessionId}");

                    if (session.Process != null)
                    {
                        if (false == session.Process.HasExited)
                        {
                            log.Info($"StopAllUserProcesses - Waiting on {session.SessionId} user process to exit");
                            session.Process.WaitForExit(numSecondsToWaitForUserProcessExit * 1000);
                        }

                        if (session.Process != null && false == session.Process.HasExited)
                        {
                            try
                            {
                                log.Info($"StopAllUserProcesses - User process {session.SessionId} did not exit killing process");
                                session.Process.Kill();
                            }
                            catch (Exception ex)
                            {
                                log?.Trace("StopAllUserProcesses - exception stopping user process - {0}", ex.Message);
                            }

                            session.Process.Dispose();
                            session.Process = null;
                        }
                    }

                    session.Dispose();
                }
                catch (Exception exc)
                {
                    log.Error($"StopAllUserProcesses - Error stopping session {session.SessionId} {exc.Message}");
                    log.Trace(exc.ToString());
                }
            });

                tempSessions.Clear();

                // The whole shared list is cleared in one step once the parallel loop has
                // finished.
                lock (syncObject)
                {
                    sessions.Clear();
                }
            }
            else
            {
                log.Info("StopAllUserProcesses - No sessions to remove");
            }

            log.Trace("StopAllUserProcesses - Exit");
        }

        /// <summary>
        /// Throws when no session is active. Under syncObject it starts the user process if none is
        /// detected, waits for the active client to connect, and records the session. The start
        /// event is raised after the lock is released.
        /// </summary>
        private void VerifyUserProcessIsReady()
        {
            var activeSessionId = Platform.Instance.GetActiveUserSessionId();

            if (activeSessionId == uint.MaxValue)
            {
                throw new Exception("no active user");
            }

            // Set inside the lock and acted on after it, so event handlers never run while
            // syncObject is held.
            bool raiseClientProcessStartEvent = false;

            lock (syncObject)
            {
                Process process = null;

                if (IsUserProcessRunning() == false)
                {
                    log?.Verbose("user process is not running in active session {0}", activeSessionId);

                    // remove any connections before starting process
                    userServiceHost.RemoveClient(activeSessionId);

                    if (StartUserProcess(out process) == false)
                    {
                        throw new Exception(string.Format("User process failed to start for session {0}", activeSessionId));
                    }

                    // Exited fires only with EnableRaisingEvents set. The lambda captures
                    // activeSessionId, so the handler cleans up the session the process was
                    // started for even if the active session changes.
                    process.EnableRaisingEvents = true;
                    process.Exited += (sender, e) => OnProcessExited(sender, e, activeSessionId);

                    log?.Verbose("user process successfully started in session {0}", activeSessionId);
                }
                else
                {
                    log?.Verbose("user process is running in session {0}", activeSessionId);
                }

                if (userServiceHost.IsActiveClientConnected() == false)
                {
                    log?.Trace("waiting for user process to connect");

                    // Polls once per second, at most numSecondsToWaitForConnect times. A client
                    // that connects after 3.2 s ends the loop after the fourth sleep.
                    for (int i = 0; i < numSecondsToWaitForConnect && userServiceHost.IsActiveClientConnected() == false; i++)
                    {
                        Thread.Sleep(1000);
                    }

                    if (userServiceHost.IsActiveClientConnected() == false)
                    {
                        // the process started here joins no session, so nothing would stop it
                        // (under Mono its mutex does not show it to the next request either)
                        new UserSession(activeSessionId, process, log).Dispose();
                        throw new Exception(string.Format("User process failed to connect in time in session {0}", activeSessionId));
                    }

                    log?.Trace("user process is connected");
                }

                var index = FindSessionIndex(activeSessionId);

                // A process started just now replaces any older entry for the same session.
                // Disposing that entry kills its process if it is still running.
                if (process != null && -1 != index)
                {
                    var session = sessions[index];
                    sessions.RemoveAt(index);
                    session.Dispose();
                    index = -1;
                }

                // A new entry's process is null when the user process was found running rather
                // than started here.
                if (index == -1)
                {
                    sessions.Add(new UserSession(activeSessionId, process, log));
                    // Looked up again only to log the new entry's position.
                    index = FindSessionIndex(activeSessionId);

                    log?.Trace($"added user process to session list, session Idx: {index}");
                    // The start event is raised only when a new entry is added, not for a session
                    // that is already tracked.
                    raiseClientProcessStartEvent = true;
                }
                else
                {
                    log?.Trace($"user process session Idx: {index}");
                }
            }

            if (raiseClientProcessStartEvent == true)
            {
                // allow the plugin manager to route config to the UI...
                agent?.RaiseEvent("{18B8E655-0F23-4B96-8E92-899282744E5A}", this, Common.EventManagerArgs.Empty, false);
            }
        }

        /// <summary>
        /// Starts from 64 KiB buffers and a named-pipe binding with fallback allowed. A Windows
        /// configuration replaces all of these, and the registry override is applied last, so it
        /// beats the configuration.
        /// </summary>
        private BindingFactoryConfiguration SetupBindingFactoryConfiguration(IAgentConfig agentConfig)
        {
            if (null == agentConfig)
            {
                throw new ArgumentNullException("agentConfig");
            }

            var bufferSize = 65536;
            var bufferPoolSize = 65536;
            // Note: This size governs the max size of any on-the-wire LORVENIA communication.
            // If any data structures ever exceed the default size, this value must be
            //       the size of the biggest structure + a little extra
            var receivedMsgSize = 65536;

            var bindingTypeRequested = BindingTypeRequested.NamedPipe;
            var onBindingErrorFallbackToDefault = true;
            IEnumerable<string> bindingHashCollection = AgentConfigWindows.DefaultBindingHashCollection;

            if (agentConfig is IAgentConfigWindows agentConfigWindows)
            {
                bufferSize = agentConfigWindows.BufferSize;
                bufferPoolSize = agentConfigWindows.BufferPoolSize;
                receivedMsgSize = agentConfigWindows.ReceivedMessageSize;
                bindingTypeRequested = agentConfigWindows.DesiredBindingTypeRequested;
                onBindingErrorFallbackToDefault = agentConfigWindows.OnBindingErrorFallbackToDefault;
                bindingHashCollection = agentConfigWindows.BindingHashCollection;
            }

            OverrideDesiredBinding(ref bindingTypeRequested);

            var config = new BindingFactoryConfiguration
            {
                BufferSize = bufferSize,
                BufferPoolSize = bufferPoolSize,
                ReceivedMsgSize = receivedMsgSize,
                DesiredBindingType = bindingTypeRequested, // default is NamedPipe
                OnErrorAllowFallbackToDefault = onBindingErrorFallbackToDefault,
                BindingHashCollection = bindingHashCollection
            };

            return config;
        }

        /// <summary>
        /// Reads the BindingDowngrade boolean under RegPathAppProduct, defaulting to false. When it
        /// is true, the requested binding is forced to NamedPipe whatever the configuration asked
        /// for.
        /// </summary>
        private void OverrideDesiredBinding(ref BindingTypeRequested bindingTypeRequested)
        {
            // Allow the binding to be overridden by an arbitrary setting that is used for troubleshooting
            if (registryWrapper.GetRegKeyBoolean(agent.RegPathAppProduct, bindingDowngradeRegName, false) == true)
            {
                bindingTypeRequested = BindingTypeRequested.NamedPipe;
                log?.Warning($"OverrideDesiredBinding - {nameof(bindingDowngradeRegName)} setting was set downgrading binding to {bindingTypeRequested.ToString()}");
            }
        }

        /// <summary>
        /// Linear search that returns the index of the first entry with this id, or -1.
        /// </summary>
        private int FindSessionIndex(uint sessionId)
        {
            lock (syncObject)
            {
                for (int i = 0; i < sessions.Count; i++)
                {
                    if (sessions[i].SessionId == sessionId)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Counts as running when the named mutex exists, or when the process recorded for the
        /// active session has not exited.
        /// </summary>
        public bool IsUserProcessRunning()
        {
            // Named mutexes are not shared between processes under Mono: the process started for the active
            // session counts as well.
            return IsUserProcessRunning(agent.UserProcessMutexGuid) || IsSessionProcessAlive(Platform.Instance.GetActiveUserSessionId());
        }

        /// <summary>
        /// False when the session has no entry or its entry holds no process.
        /// </summary>
        private bool IsSessionProcessAlive(uint sessionId)
        {
            lock (syncObject)
            {
                var index = FindSessionIndex(sessionId);
                var process = index == -1 ? null : sessions[index].Process;
                return process != null && !process.HasExited;
            }
        }

        /// <summary>
        /// Probes the named mutex. Opening it means it exists; access being denied also means it
        /// exists. Any other exception, such as no mutex of that name, reports not running.
        /// </summary>
        public static bool IsUserProcessRunning(Guid userProcessMutexGuid = new Guid())
        {
            try
            {
                var mutex = Mutex.OpenExisting(UserProcess.UserProcess.GetRunningMutexName(userProcessMutexGuid));
                // Only existence matters, so the handle is closed right away.
                mutex.Close();
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Either target may be null; the constructor callback is invoked first, then every event
        /// subscriber.
        /// </summary>
        private void OnPluginRequestComplete(Guid pluginId, int pluginMsg, object parm1)
        {
            requestComplete?.Invoke(pluginId, pluginMsg, parm1);
            pluginRequestCompleteHandlers?.Invoke(pluginId, pluginMsg, parm1);
        }

        /// <summary>
        /// Drops the client connection first. Under the lock it removes the entry only if
        /// IsUserProcessRunning reports false; that check uses the mutex and the active session,
        /// not sessionId.
        /// </summary>
        private void OnProcessExited(object sender, EventArgs e, uint sessionId)
        {
            log.Trace("session {0} exited - removing client", sessionId);
            userServiceHost.RemoveClient(sessionId);

            lock (syncObject)
            {
                var index = FindSessionIndex(sessionId);

                // If user mode process exited before it connected
                if (index != -1 && IsUserProcessRunning() == false)
                {
                    sessions.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Disconnects of either kind and logoff stop that session's process; every other reason is
        /// ignored. Exceptions are logged so the event source never sees them.
        /// </summary>
        private void OnSessionChangeEvent(object sender, Common.EventManagerArgs eventManagerArgs)
        {
            if (eventManagerArgs is AgentEvents.SessionChangeEventArgs sessionChangeEventArgs)
            {
                try
                {
                    switch (sessionChangeEventArgs.Description.Reason)
                    {
                        case SessionChangeEventType.ConsoleDisconnect:
                        case SessionChangeEventType.RemoteDisconnect:
                        case SessionChangeEventType.SessionLogoff:
                            StopUserProcess((uint)sessionChangeEventArgs.Description.SessionId);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    log?.Error("OnSessionChangeEvent - Exception " + ex.Message);
                    log?.Trace(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Suspend stops the IPC host, and each of the three resume kinds restarts it; other
        /// statuses are ignored.
        /// </summary>
        private void OnPowerBroadcastEvent(object sender, Common.EventManagerArgs eventManagerArgs)
        {
            if (eventManagerArgs is AgentEvents.PowerBroadcastEventArgs powerEventManagerArgs)
            {
                try
                {
                    switch (powerEventManagerArgs.Status)
                    {
                        case PowerBroadcastStatusChange.Suspend:
                            log?.Trace("PowerBroadcastStatus suspend...");
                            SuspendIPC();
                            break;

                        case PowerBroadcastStatusChange.ResumeAutomatic:
                        case PowerBroadcastStatusChange.ResumeCritical:
                        case PowerBroadcastStatusChange.ResumeSuspend:
                            log?.Trace("PowerBroadcastStatus resume...");
                            ResumeIPC();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    log?.Error("OnPowerBroadcastEvent - Exception " + ex.Message);
                    log?.Trace(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Resolves the executable, checks its signature under a file lock, then launches. A
        /// non-interactive (service) agent launches through the platform as system. An interactive
        /// agent can launch only when the active session is its own session. Returns false, with
        /// process possibly null, on any failure.
        /// </summary>
        private bool StartUserProcess(out Process process)
        {
            process = null;
            bool ret = false;

            try
            {
                // The key path is quoted so spaces in it survive as one argument.
                var args = "runuserprocess \"" + regKeyDataName + "\"";

                // use the current executing assembly as the default path to start the user process
                var filePath = Assembly.GetExecutingAssembly().Location;

                // the new path allows us to start another executable to process user requests
                if (string.IsNullOrEmpty(userProcessExecutable) == false)
                {
                    // ie. user process executable name can be UserProcess.exe or something else but needs to be in the directory
                    // as Agent.exe
                    var path = Path.GetDirectoryName(filePath);
                    // If the configured executable is not beside the running assembly, the
                    // assembly itself is launched instead.
                    if (null != path && true == File.Exists(Path.Combine(path, userProcessExecutable)))
                    {
                        filePath = Path.Combine(path, userProcessExecutable);
                    }
                }

                // The lock is held across the trust check and the launch.
                using (new FileLock(filePath))
                {
                    // An untrusted file is never launched; the method returns false.
                    if (false == agent.PluginManager.IsAssemblySignedAndTrusted(filePath, true))
                    {
                        log?.Error("File " + Path.GetFileName(filePath) + " is not trusted.");
                        return ret;
                    }

                    if (!Environment.UserInteractive)
                    {
                        ret = Platform.Instance.RunUserProcessAsSystem(filePath, args, out process, log);
                    }
                    else if (Platform.Instance.GetActiveUserSessionId() == Platform.Instance.GetCurrentUserSessionId())
                    {
                        var verb = AppHelper.IsRunAsAdmin() ? "runas" : "open";

                        ProcessStartInfo processInfo = new ProcessStartInfo
                        {
                            UseShellExecute = false,
                            FileName = "\"" + filePath + "\"",
                            Verb = verb,
                            Arguments = args
                        };

                        process = Process.Start(processInfo);
                        ret = (process != null);

                        //Register for Power notification events only if the agent is running in user/non-service mode
                        SystemEvents.PowerModeChanged += OnPowerModeChanged;
                    }
                    else
                    {
                        log?.Trace("can't start user process in another session unless running the agent as a service");
                    }
                }
            }
            catch (Exception ex)
            {
                log?.Error("exception starting user process - {0}", ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Resume and Suspend map to ResumeIPC and SuspendIPC; other modes are ignored.
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    log?.Trace("OnPower Mode resume...");
                    ResumeIPC();
                    break;

                case PowerModes.Suspend:
                    log?.Trace("OnPower Mode suspend...");
                    SuspendIPC();
                    break;
            }
        }

        /// <summary>
        /// Only the IPC host is stopped; sessions and their processes are left untouched.
        /// Exceptions are logged, not thrown, so the caller's event handler continues.
        /// </summary>
        private void SuspendIPC()
        {
            try
            {
                lock (suspendResumeObject)
                {
                    //Stop And Dispose IPC objects gracefully
                    userServiceHost.Stop();
                }
                log?.Trace("Suspending IPC service from Host... it could be as a result of power suspend");
            }
            catch (Exception ex)
            {
                log?.Error("exception in suspending IPC service from Host - " + ex.Message);
                log?.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// Restarts the same host instance that SuspendIPC stopped.
        /// </summary>
        private void ResumeIPC()
        {
            try
            {
                lock (suspendResumeObject)
                {
                    //Start IPC objects
                    userServiceHost.Start();
                }
                log?.Trace("Resuming IPC service Host ... it could be as a result of power resume");
            }
            catch (Exception ex)
            {
                log?.Error("exception in resuming IPC service from Host - " + ex.Message);
                log?.Trace(ex.ToString());
            }
        }

        // IDisposable
        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (userServiceHost != null)
                    { userServiceHost.Dispose(); }

                    lock (syncObject)
                    {
                        for (int i = sessions.Count - 1; i >= 0; i--)
                        {
                            sessions[i].Dispose();
                        }
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Pairs a session id with the user process handle, which may be null. Process is settable
        /// so the stop paths can clear it after killing; Dispose then skips it.
        /// </summary>
        private sealed class UserSession : IDisposable
        {
            private readonly Log log;
            private bool disposedValue;

            public UserSession(uint sessionId, Process userProcess, Log log)
            {
                // The log is required because Dispose traces kill failures through it.
                if (null == log)
                {
                    throw new ArgumentNullException("log");
                }

                Process = userProcess;
                this.log = log;
                SessionId = sessionId;
            }

            public Process Process { get; set; }
            public uint SessionId { get; private set; }

            // IDisposable
            private void Dispose(bool disposing)
            {
                // Idempotent: a second call does nothing. A still-running process is killed, and
                // its handle is always disposed and cleared.
                if (!disposedValue)
                {
                    if (disposing && Process != null)
                    {
                        if (false == Process.HasExited)
                        {
                            try
                            {
                                Process.Kill();
                            }
                            catch (Exception ex)
                            {
                                log?.Trace("exception stopping user process - {0}", ex.Message);
                            }
                        }

                        Process.Dispose();
                        Process = null;
                    }

                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }
        }
    }
}
