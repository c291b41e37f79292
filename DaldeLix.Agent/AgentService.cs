using System;
using System.ServiceProcess;
using DaldeLix.Common;
using DaldeLix.Interfaces;

namespace DaldeLix.Agent
{
    /// <summary>
    /// The agent as a service: OnStart starts an Agent with the configuration, OnStop stops it; session, power and
    /// shutdown notifications become agent events. RunConsole runs the same agent in the foreground until Ctrl+C
    /// or SIGTERM.
    /// </summary>
    public class AgentService : ServiceBase
    {
        public AgentService(AgentConfig agentConfig)
        {
            Config = agentConfig ?? throw new ArgumentNullException(nameof(agentConfig));
            ServiceName = agentConfig.ServiceName;
            CanStop = true;
            CanShutdown = true;
            CanHandlePowerEvent = true;
            CanHandleSessionChangeEvent = true;
        }

        protected AgentConfig Config { get; }

        protected Agent Agent { get; private set; }

        /// <summary>
        /// Runs the agent in this process until it is stopped (Ctrl+C or Agent.StopAgent).
        /// </summary>
        public void RunConsole()
        {
            Config.ServiceName = ServiceName;
            using (var agent = new Agent(Config))
            {
                Agent = agent;
                Console.CancelKeyPress += (s, e) =>
                {
                    e.Cancel = true;
                    agent.StopAgent();
                };
                StopOnUnixSignals(agent);
                agent.RunAndBlock();
                Agent = null;
            }
        }

        /// <summary>
        /// Under Mono on Linux, Ctrl+C (SIGINT) and SIGTERM reach no handler of the console: wait for them with
        /// Mono.Posix's UnixSignal, where it exists, and stop the agent.
        /// </summary>
        private static void StopOnUnixSignals(Agent agent)
        {
            const string posix = ", Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
            var signalType = Type.GetType("Mono.Unix.UnixSignal" + posix, false);
            var signumType = Type.GetType("Mono.Unix.Native.Signum" + posix, false);
            if (signalType == null || signumType == null)
            {
                return;
            }

            var signals = Array.CreateInstance(signalType, 2);
            signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(signumType, "SIGINT")), 0);
            signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(signumType, "SIGTERM")), 1);
            var waitAny = signalType.GetMethod("WaitAny", new[] { signals.GetType() });
            new System.Threading.Thread(() =>
            {
                waitAny.Invoke(null, new object[] { signals });
                agent.StopAgent();
            }) { IsBackground = true }.Start();
        }

        protected override void OnStart(string[] args)
        {
            Config.ServiceName = ServiceName;
            Platform.Instance.OnAgentServiceStart(ServiceName, Config);
            Agent = new Agent(Config);
            Agent.Start();
        }

        protected override void OnStop()
        {
            var agent = Agent;
            Agent = null;
            if (agent == null)
            {
                return;
            }

            agent.Stop();
            agent.Dispose();
            Platform.Instance.OnAgentServiceStop(ServiceName, null);
        }

        protected override void OnShutdown()
        {
            Agent?.RaiseEvent(AgentEvents.ShutdownEvent, this, new EventManagerArgs());
            if (Config.StopAgentOnShutdown)
            {
                OnStop();
            }
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            var info = new AgentEvents.SessionChangeInfo { Reason = (SessionChangeEventType)(int)changeDescription.Reason, SessionId = changeDescription.SessionId };
            Agent?.RaiseEvent(AgentEvents.SessionChangeEvent, this, new AgentEvents.SessionChangeEventArgs(info));
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            Agent?.RaiseEvent(AgentEvents.PowerBroadcastEvent, this, new AgentEvents.PowerBroadcastEventArgs((PowerBroadcastStatusChange)(int)powerStatus));
            return true;
        }
    }
}
