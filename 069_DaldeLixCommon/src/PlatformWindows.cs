/*
 * Implements the platform abstraction for Windows. Most members forward to the injected Windows
 * helper, and a few call .NET APIs directly for the account name, SID translation, host name, the
 * common app-data folder and a WMI read. The three process-launch methods first run two PathHelper
 * checks on the executable path, validation and then redirection, and call the helper only if both
 * pass. The agent service start and stop hooks set the service start mode and failure recovery
 * action from an optional Windows agent config. The obsolete overloads that take Log only forward
 * to their ILog counterparts, sometimes with the arguments in a different order.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Security;

namespace DaldeLix.Common;

/// <summary>
/// The SupportedOSPlatform attribute makes the platform compatibility analyzer warn on calls that
/// are not guarded for Windows.
/// </summary>
[SupportedOSPlatform("windows")]
public sealed class PlatformWindows : IPlatform
{
    /// <summary>
    ///     Constructor.
    /// </summary>
    public PlatformWindows(IPlatformWindowsHelper win32Helper)
    {
        // A null helper is rejected here, so none of the forwarding members below need their own
        // null check.
        _Win32Helper = win32Helper ?? throw new ArgumentNullException(nameof(win32Helper));
    }

    /// <summary>
    ///     See <see cref="IPlatform.Family" />.
    /// </summary>
    public Platform.Family Family => Platform.Family.Windows;

    /// <summary>
    ///     See <see cref="IPlatform.OS" />.
    /// </summary>
    public Platform.OS OS => Platform.OS.Windows;

    /// <summary>
    ///     See <see cref="IPlatform.CommonAppDataFolder" />.
    /// </summary>
    public string CommonAppDataFolder =>
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

    /// <summary>
    ///     See <see cref="IPlatform.UserDisplayName" />.
    /// </summary>
    public string UserDisplayName =>
        _Win32Helper.GetUserDisplayName();

    /// <summary>
    ///     See <see cref="IPlatform.GetActiveUserSessionId" />.
    /// </summary>
    public uint GetActiveUserSessionId()
    {
        return _Win32Helper.GetActiveUserSessionId();
    }

    /// <summary>
    ///     See <see cref="IPlatform.GetActiveUserSessionsCount" />.
    /// </summary>
    public int GetActiveUserSessionsCount()
    {
        return _Win32Helper.GetActiveUserSessionsCount();
    }

    /// <summary>
    /// The session id is an int here, whereas the other session methods take uint; it is passed to
    /// the helper unchanged together with the token.
    /// </summary>
    public Task<bool> IsSessionIdAnActiveUserSessionAsync(int sessionId, CancellationToken token)
    {
        return _Win32Helper.IsSessionIdAnActiveUserSessionAsync(sessionId, token);
    }

    /// <summary>
    ///     See <see cref="IPlatform.GetCurrentUserSessionId" />.
    /// </summary>
    public uint GetCurrentUserSessionId()
    {
        return _Win32Helper.GetCurrentUserSessionId();
    }

    /// <summary>
    ///     See <see cref="IPlatform.GetSidFromSessionId" />.
    /// </summary>
    public string GetSidFromSessionId(uint sessionId)
    {
        return _Win32Helper.GetSidFromSessionId(sessionId);
    }

    /// <summary>
    ///     See <see cref="IPlatform.CurrentUserName" />.
    /// </summary>
    public string CurrentUserName => WindowsIdentity.GetCurrent().Name;

    /// <summary>
    ///     See <see cref="IPlatform.GetLocalAccountSid" />.
    /// </summary>
    public IdentityReference GetLocalAccountSid(string account)
    {
        // NTAccount.Translate throws IdentityNotMappedException when the account name cannot be
        // mapped, and the returned reference is a SecurityIdentifier.
        return new NTAccount(account).Translate(typeof(SecurityIdentifier));
    }

    /// <summary>
    ///     See <see cref="IPlatform.GetLocalHostName" />.
    /// </summary>
    public string GetLocalHostName()
    {
        // The local name is resolved through DNS, so the result can be a fully qualified name, and
        // a failed lookup throws SocketException.
        return Dns.GetHostEntry(Dns.GetHostName()).HostName;
    }

    /// <summary>
    ///     See <see cref="IPlatform.GetUniqueDeviceId" />.
    /// </summary>
    public string GetUniqueDeviceId()
    {
        // Reads the SerialNumber property of the Win32_BaseBoard class in the root\cimv2 WMI
        // namespace.
        return WmiHelper.GetProp("root\\cimv2", "Win32_BaseBoard", "SerialNumber");
    }

    /// <summary>
    ///     See <see cref="IPlatform.IsAnybodyLoggedIn" />.
    /// </summary>
    public bool IsAnybodyLoggedIn()
    {
        // uint.MaxValue is the value treated as no active session: a helper result of 4294967295
        // gives false, and any other value, for example 1, gives true.
        return !(GetActiveUserSessionId() == uint.MaxValue);
    }

    /// <summary>
    ///     See <see cref="IPlatform.IsRunningPrivileged" />.
    /// </summary>
    public bool IsRunningPrivileged()
    {
        // This check goes through a static helper, not the injected one, so substituting the
        // constructor argument does not change its result.
        return ProcessSecurityHelperWrapper.IsCurrentProcessRunningElevated();
    }

    /// <summary>
    ///     See <see cref="IPlatform.SetServiceStartMode" />.
    /// </summary>
    [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:SetServiceStartingMode() method")]
    public bool SetServiceStartMode(string serviceName, StartMode startMode, Log? log = null)
    {
        return SetServiceStartingMode(serviceName, startMode, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.SetServiceStartingMode" />.
    /// </summary>
    public bool SetServiceStartingMode(string serviceName, StartMode startMode, ILog? log = null)
    {
        return _Win32Helper.SetServiceStartingMode(serviceName, startMode, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.OnAgentServiceStart(string, IAgentConfig?, DaldeLix.Common.Log?)" />.
    /// </summary>
    [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:OnAgentServiceStart() method that takes ILog parameter")]
    public void OnAgentServiceStart(Log log, string serviceName, IAgentConfig? agentConfig = null)
    {
        // The Log argument moves from first to last to match the ILog overload.
        OnAgentServiceStart(serviceName, agentConfig, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.OnAgentServiceStart(string, IAgentConfig?, ILog?)" />.
    /// </summary>
    public void OnAgentServiceStart(string serviceName, IAgentConfig? agentConfig = null, ILog? log = null)
    {
        // Runs before the config is inspected, so the shutdown privilege is enabled on both the
        // default path and the configured path.
        _Win32Helper.EnableShutdownPrivilege();

        // A null config and a config that is not Windows-specific take the same default path.
        if (agentConfig is not IAgentConfigWindows agentConfigWin)
        {
            // If we didn't receive agent config, use expected defaults
            _Win32Helper.SetServiceStartingMode(serviceName, ServiceStartMode.Automatic, log);
            // The defaults set the service to reboot the computer on failure, passing the same
            // empty string and numbers that the configured path and the stop hook use.
            _Win32Helper.SetServiceRecoveryAction(serviceName, FailureAction.RebootComputer, string.Empty, 10000, -1,
                log);
            // Returning here keeps the defaults from being overwritten by the configured branch
            // below.
            return;
        }

        // Otherwise set the config us based on that
        if (agentConfigWin.StartMode.HasValue)
        {
            // Delayed start applies only when the mode is Automatic and DelayedStart is set; for
            // example, Manual with DelayedStart true passes Manual unchanged.
            if (ServiceStartMode.Automatic == agentConfigWin.StartMode.Value && agentConfigWin.DelayedStart)
            {
                _Win32Helper.SetServiceStartingMode(serviceName, StartMode.AutomaticDelayed, log);
            }
            else
            {
                _Win32Helper.SetServiceStartingMode(serviceName, agentConfigWin.StartMode.Value, log);
            }
        }

        // If the config has no recovery action, the current one is left as it is; the same holds
        // for a missing start mode above.
        if (agentConfigWin.FailureRecoveryAction.HasValue)
        {
            var result = _Win32Helper.SetServiceRecoveryAction(serviceName, agentConfigWin.FailureRecoveryAction.Value,
                string.Empty, 10000, -1, log);
            // Only this path logs the recovery call's result; the default path discards it.
            log?.Info($"SetServiceRecoveryAction - {result} ");
        }
    }

    /// <summary>
    ///     See <see cref="IPlatform.OnAgentServiceStop(string, DaldeLix.Common.Log?)" />.
    /// </summary>
    [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:OnAgentServiceStop() method that takes ILog parameter")]
    public void OnAgentServiceStop(Log log, string serviceName)
    {
        OnAgentServiceStop(serviceName, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.OnAgentServiceStop(string, ILog?)" />.
    /// </summary>
    public void OnAgentServiceStop(string serviceName, ILog? log)
    {
        // Sets the recovery action to None with the same remaining arguments used at start,
        // replacing whatever action the start hook configured.
        _Win32Helper.SetServiceRecoveryAction(serviceName, FailureAction.None, string.Empty, 10000, -1, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.RunUserProcessAsSystemAccount(string, string, out Process, Log?)" />.
    /// </summary>
    [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:RunUserProcessAsSystemAccount() method")]
    public bool RunUserProcessAsSystem(string filePath, string args, out Process? process, Log? log = null)
    {
        return RunUserProcessAsSystemAccount(filePath, args, out process, log);
    }

    /// <summary>
    ///     See <see cref="IPlatform.RunUserProcessAsSystemAccount" />.
    /// </summary>
    public bool RunUserProcessAsSystemAccount(string filePath, string args, out Process? process, ILog? log = null)
    {
        // Assigned first so that every false return leaves the out value null.
        process = null;

        // Both checks must pass, validation first, and each failure logs its own code and returns
        // false before anything is started.
        var pathCheckErr = PathHelper.ValidateFilePath(filePath,
            Security.Interfaces.PathCheckOption.STARTUP_FOLDER_ALLOW);
        if (pathCheckErr != PathCheckErrorCodes.NoError)
        {
            log?.Error($"{filePath} is not a valid file path. Received the following error code during path " +
                       $"validation: {pathCheckErr}");
            return false;
        }

        var pathRetCode = PathHelper.CheckPathRedirection(filePath);
        if (pathRetCode != PathRedirectionReturn.NoError)
        {
            log?.Error($"{filePath} is not a valid file path. Received the following return code while checking for path " +
                       $"redirection: {pathRetCode}");
            return false;
        }

        // The path and args are joined with a single space into one command line. The path is
        // quoted so that a path that contains spaces reaches the helper as one token.
        if (!_Win32Helper.StartUserProcessAsSystemAccount("\"" + filePath + "\" " + args, out var dwProcID, log))
        {
            return false;
        }

        // The helper's id is cast to int, and if that process has already exited, GetProcessById
        // throws ArgumentException to the caller.
        process = Process.GetProcessById((int)dwProcID);
        return true;
    }

    /// <summary>
    ///     See <see cref="IPlatform.RunUserProcessElevated" />.
    /// </summary>
    [Obsolete("This method is part of a deprecated LORVENIA logging system. Please use the IPlatform:StartUserProcessAsElevatedUser() method")]
    public bool RunUserProcessElevated(string filePath, string args, out Process? process, Log? log = null)
    {
        // Goes through a local variable and then copies it into the out parameter, so the result
        // and the process are those of the ILog method.
        var retVal = StartUserProcessAsElevatedUser(filePath, args, out var tempProcess, log);
        process = tempProcess;
        return retVal;
    }

    /// <summary>
    /// See <see cref="IPlatform.StartUserProcessAsElevatedUser" />.
    /// </summary>
    public bool StartUserProcessAsElevatedUser(string filePath, string args, out Process? process, ILog? log = null)
    {
        process = null;

        var pathCheckErr = PathHelper.ValidateFilePath(filePath,
            Security.Interfaces.PathCheckOption.STARTUP_FOLDER_ALLOW);
        if (pathCheckErr != PathCheckErrorCodes.NoError)
        {
            log?.Error($"{filePath} is not a valid file path. Received the following error code during path " +
                       $"validation: {pathCheckErr}");
            return false;
        }

        var pathRetCode = PathHelper.CheckPathRedirection(filePath);
        if (pathRetCode != PathRedirectionReturn.NoError)
        {
            log?.Error($"{filePath} is not a valid file path. Received the following return code while checking for path " +
                       $"redirection: {pathRetCode}");
            return false;
        }

        process = null;

        // The command line is the quoted path, a space, then args: a path of C:\A B\x.exe with
        // args -q becomes "C:\A B\x.exe" -q, and empty args leave a trailing space.
        if (!_Win32Helper.StartUserProcessAsElevatedUserAccount("\"" + filePath + "\" " + args, out var dwProcID, log))
        {
            return false;
        }

        // As in the system-account launch, an id whose process has exited makes GetProcessById
        // throw instead of returning false.
        process = Process.GetProcessById((int)dwProcID);
        return true;
    }

    /// <summary>
    ///     See <see cref="Platform.GetActiveSessionUserToken" />.
    /// </summary>
    public bool GetActiveSessionUserToken(out IntPtr userToken)
    {
        userToken = IntPtr.Zero;
        // The helper's boolean and token are returned as is, and the zero set before the call only
        // matters if the helper leaves it unchanged.
        return _Win32Helper.GetActiveSessionUserToken(out userToken);
    }

    /// <summary>
    ///     See <see cref="Platform.StartProcessAsCurrentUser" />.
    /// </summary>
    public Process? StartProcessAsCurrentUser(string appPath, string? cmdLine = null, string? workDir = null,
        bool visible = true, ILog? log = null)
    {
        // The same two checks as the other launch methods, except that a failure here returns
        // null, not false.
        var pathCheckErr = PathHelper.ValidateFilePath(appPath,
            Security.Interfaces.PathCheckOption.STARTUP_FOLDER_ALLOW);
        if (pathCheckErr != PathCheckErrorCodes.NoError)
        {
            log?.Error($"{appPath} is not a valid file path. Received the following error code during path " +
                       $"validation: {pathCheckErr}");
            return null;
        }

        var pathRetCode = PathHelper.CheckPathRedirection(appPath);
        if (pathRetCode != PathRedirectionReturn.NoError)
        {
            log?.Error($"{appPath} is not a valid file path. Received the following return code while checking for path " +
                       $"redirection: {pathRetCode}");
            return null;
        }

        // Unlike the other launchers, the path and command line go to the helper separately and
        // unquoted, and the log is not passed on.
        return _Win32Helper.StartProcessAsCurrentUser(appPath, cmdLine, workDir, visible);
    }

    /// <summary>
    ///     See <see cref="Platform.SystemLock" />.
    /// </summary>
    public bool SystemLock()
    {
        // Like restart and shutdown below, this returns the helper's success flag without extra
        // checks.
        return _Win32Helper.SystemLock();
    }

    /// <summary>
    ///     See <see cref="Platform.SystemRestart" />.
    /// </summary>
    public bool SystemRestart()
    {
        return _Win32Helper.SystemRestart();
    }

    /// <summary>
    ///     See <see cref="Platform.SystemShutdown" />.
    /// </summary>
    public bool SystemShutdown()
    {
        return _Win32Helper.SystemShutdown();
    }

    /// <summary>
    ///     See <see cref="Platform.IsPlatform" />.
    /// </summary>
    internal static bool IsPlatform()
    {
        // Static, so it can be called before any instance exists; it is true for any of the four
        // Win32 platform ids, and on current .NET runtimes Windows reports Win32NT.
        return PlatformID.Win32S == Environment.OSVersion.Platform ||
               PlatformID.Win32Windows == Environment.OSVersion.Platform ||
               PlatformID.Win32NT == Environment.OSVersion.Platform ||
               PlatformID.WinCE == Environment.OSVersion.Platform;
    }

    /// <summary>
    ///     The Win32 helper wrapper instance.
    /// </summary>
    private readonly IPlatformWindowsHelper _Win32Helper;
}
