namespace DaldeLix.Common
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;

    /// <summary>
    /// The platform on Linux (the agent and its user process under Mono). The machine has one interactive
    /// session, numbered 1 as the first console session is on Windows; the user process is started as a child
    /// process; locking and power go through the system's own commands (loginctl, shutdown). There is no service
    /// control manager to configure: mono-service runs the agent.
    /// </summary>
    public sealed class PlatformLinux : IPlatform
    {
        private const uint ConsoleSessionId = 1;

        public Platform.Family Family => Platform.Family.Unix;

        public Platform.OS OS => Platform.OS.Linux;

        public string CommonAppDataFolder => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        public uint GetActiveUserSessionId() => ConsoleSessionId;

        public uint GetCurrentUserSessionId() => ConsoleSessionId;

        public string GetLocalHostName() => Dns.GetHostName();

        public string GetUniqueDeviceId()
        {
            try
            {
                return System.IO.File.ReadAllText("/etc/machine-id").Trim();
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:RunUserProcessAsSystemAccount() method")]
        public bool RunUserProcessAsSystem(string filePath, string args, out Process process, Log log = null)
        {
            return RunUserProcessAsSystemAccount(filePath, args, out process, log);
        }

        public bool RunUserProcessAsSystemAccount(string filePath, string args, out Process process, ILog log = null)
        {
            process = null;
            try
            {
                process = Process.Start(new ProcessStartInfo(filePath, args) { UseShellExecute = false });
                return process != null;
            }
            catch (Exception e)
            {
                log?.Error("starting {0} failed - {1}", filePath, e.Message);
                return false;
            }
        }

        public void OnAgentServiceStart(string serviceName, IAgentConfig agentConfig = null, ILog log = null)
        {
        }

        public void OnAgentServiceStop(string serviceName, ILog log)
        {
        }

        public bool SystemLock() => Run("loginctl", "lock-sessions");

        public bool SystemRestart() => Run("shutdown", "-r now");

        public bool SystemShutdown() => Run("shutdown", "-h now");

        private static bool Run(string command, string args)
        {
            try
            {
                using (var process = Process.Start(new ProcessStartInfo(command, args) { UseShellExecute = false }))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
