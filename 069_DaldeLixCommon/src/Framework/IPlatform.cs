namespace DaldeLix.Common
{
    using System.Diagnostics;

    /// <summary>
    /// What the framework needs from the operating system: user sessions, starting the user process in the
    /// user's session, locking, restarting and shutting down the machine, and the service settings.
    /// </summary>
    public interface IPlatform
    {
        Platform.Family Family { get; }

        Platform.OS OS { get; }

        string CommonAppDataFolder { get; }

        /// <summary>The session of the interactive user, or uint.MaxValue when nobody is logged on.</summary>
        uint GetActiveUserSessionId();

        uint GetCurrentUserSessionId();

        string GetLocalHostName();

        string GetUniqueDeviceId();

        [System.Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:RunUserProcessAsSystemAccount() method")]
        bool RunUserProcessAsSystem(string filePath, string args, out Process process, Log log = null);

        bool RunUserProcessAsSystemAccount(string filePath, string args, out Process process, ILog log = null);

        void OnAgentServiceStart(string serviceName, IAgentConfig agentConfig = null, ILog log = null);

        void OnAgentServiceStop(string serviceName, ILog log);

        bool SystemLock();

        bool SystemRestart();

        bool SystemShutdown();
    }
}
