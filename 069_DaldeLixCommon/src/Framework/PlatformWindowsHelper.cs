/*
 * Wraps the Win32 and WMI calls the Windows platform needs behind IPlatformWindowsHelper. Session
 * queries use the terminal-services functions; the process starters each obtain a primary token
 * (the service's own token moved into the console session, the console user's linked full token,
 * or the console user's token) and share one CreateProcessAsUser routine that builds the user's
 * environment and puts the process on the interactive desktop. Service settings and power actions
 * run sc.exe or shutdown.exe and count as successful only on exit code 0. Handles and buffers
 * obtained by a method are released in finally blocks. WmiHelper reads one property of the first
 * instance of a WMI class.
 */
namespace DaldeLix.Common
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The Win32 calls behind PlatformWindows.
    /// </summary>
    public interface IPlatformWindowsHelper
    {
        string GetUserDisplayName();
        uint GetActiveUserSessionId();
        int GetActiveUserSessionsCount();
        Task<bool> IsSessionIdAnActiveUserSessionAsync(int sessionId, CancellationToken token);
        uint GetCurrentUserSessionId();
        string GetSidFromSessionId(uint sessionId);
        bool SetServiceStartingMode(string serviceName, StartMode startMode, ILog log);
        bool SetServiceStartingMode(string serviceName, ServiceStartMode startMode, ILog log);
        bool SetServiceRecoveryAction(string serviceName, FailureAction action, string command, int delayMilliseconds, int resetPeriodSeconds, ILog log);
        void EnableShutdownPrivilege();
        bool StartUserProcessAsSystemAccount(string commandLine, out uint processId, ILog log);
        bool StartUserProcessAsElevatedUserAccount(string commandLine, out uint processId, ILog log);
        bool GetActiveSessionUserToken(out IntPtr userToken);
        Process StartProcessAsCurrentUser(string appPath, string cmdLine, string workDir, bool visible);
        bool SystemLock();
        bool SystemRestart();
        bool SystemShutdown();
    }

    /// <summary>
    /// Win32 implementation: terminal-services sessions, CreateProcessAsUser into the interactive session, the
    /// service control manager through sc.exe, and shutdown.exe for restart and power off.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public sealed class PlatformWindowsHelper : IPlatformWindowsHelper
    {
        /// <summary>
        /// NoSession is what WTSGetActiveConsoleSessionId returns when no session is attached to
        /// the console; WtsActive is the session state counted as active; the two Create flags go
        /// to CreateProcessAsUser; TokenAllAccess is the access asked for on the service's own
        /// token and on its duplicate.
        /// </summary>
        private const uint NoSession = 0xFFFFFFFF;
        private const int WtsActive = 0;
        private const uint CreateUnicodeEnvironment = 0x00000400;
        private const uint CreateNoWindow = 0x08000000;
        private const uint TokenAllAccess = 0xF01FF;

        public string GetUserDisplayName() => WindowsIdentity.GetCurrent().Name;

        public uint GetActiveUserSessionId()
        {
            var session = NativeMethods.WTSGetActiveConsoleSessionId();
            // Both branches give uint.MaxValue when no console session exists, the value IPlatform
            // documents for nobody logged on; otherwise the console session number is returned as
            // is.
            return session == NoSession ? uint.MaxValue : session;
        }

        /// <summary>
        /// Counts only sessions in the active state; disconnected or listening sessions are left
        /// out, and a failed enumeration returns an empty array and so a count of zero.
        /// </summary>
        public int GetActiveUserSessionsCount() => EnumerateSessions().Count(s => s.State == WtsActive);

        /// <summary>
        /// The token only prevents the enumeration from starting once it is cancelled; a running
        /// enumeration is not interrupted. The result is true only for a session that is both
        /// present and active.
        /// </summary>
        public Task<bool> IsSessionIdAnActiveUserSessionAsync(int sessionId, CancellationToken token) =>
            Task.Run(() => EnumerateSessions().Any(s => s.SessionID == sessionId && s.State == WtsActive), token);

        /// <summary>
        /// This is the session of the running process, which can differ from the console session
        /// that GetActiveUserSessionId reports.
        /// </summary>
        public uint GetCurrentUserSessionId() => (uint)Process.GetCurrentProcess().SessionId;

        /// <summary>
        /// Returns the SID string of the user logged on to the session, or null when no user token
        /// can be obtained for that session.
        /// </summary>
        public string GetSidFromSessionId(uint sessionId)
        {
            if (!NativeMethods.WTSQueryUserToken(sessionId, out var token))
            {
                return null;
            }

            try
            {
                using (var identity = new WindowsIdentity(token))
                {
                    return identity.User?.Value;
                }
            }
            finally
            {
                // The raw token is owned by this method and is closed even when building the
                // identity throws; the identity is disposed first by the using block.
                NativeMethods.CloseHandle(token);
            }
        }

        public bool SetServiceStartingMode(string serviceName, StartMode startMode, ILog log)
        {
            // Any value not listed, including System, falls to "system". Example: a service named
            // Agent set to AutomaticDelayed runs sc.exe config "Agent" start= delayed-auto;
            // sc.exe's syntax needs the space after "start=".
            var start = startMode switch
            {
                StartMode.Automatic => "auto",
                StartMode.AutomaticDelayed => "delayed-auto",
                StartMode.Manual => "demand",
                StartMode.Disabled => "disabled",
                StartMode.Boot => "boot",
                _ => "system"
            };
            return RunSc($"config \"{serviceName}\" start= {start}", log);
        }

        /// <summary>
        /// Converts by numeric value, so each ServiceStartMode member goes through the mapping
        /// above as the StartMode with the same number.
        /// </summary>
        public bool SetServiceStartingMode(string serviceName, ServiceStartMode startMode, ILog log) =>
            SetServiceStartingMode(serviceName, (StartMode)(int)startMode, log);

        public bool SetServiceRecoveryAction(string serviceName, FailureAction action, string command, int delayMilliseconds, int resetPeriodSeconds, ILog log)
        {
            // Sets a single failure action: restart or reboot after delayMilliseconds, otherwise
            // an empty action with no delay.
            var actions = action switch
            {
                FailureAction.RestartService => $"restart/{delayMilliseconds}",
                FailureAction.RebootComputer => $"reboot/{delayMilliseconds}",
                _ => "\"\"/0"
            };
            // A negative reset period becomes INFINITE. Example: RestartService, 60000 ms and
            // 86400 s give failure "Agent" reset= 86400 actions= restart/60000.
            var reset = resetPeriodSeconds < 0 ? "INFINITE" : resetPeriodSeconds.ToString();
            return RunSc($"failure \"{serviceName}\" reset= {reset} actions= {actions}", log);
        }

        public void EnableShutdownPrivilege()
        {
            // shutdown.exe performs restart and power off, so the service needs no privilege of its own.
        }

        /// <summary>
        /// Starts the command line under the service's own account but in the active console
        /// session: the process token is opened, duplicated as a primary token and given the
        /// console session id before CreateProcessAsUser. Returns false with an error entry when
        /// there is no console session or any step fails; processId then stays 0.
        /// </summary>
        public bool StartUserProcessAsSystemAccount(string commandLine, out uint processId, ILog log)
        {
            processId = 0;
            var session = NativeMethods.WTSGetActiveConsoleSessionId();
            if (session == NoSession || !NativeMethods.OpenProcessToken(Process.GetCurrentProcess().Handle, TokenAllAccess, out var ownToken))
            {
                log?.Error("no active session or no process token");
                return false;
            }

            try
            {
                // CreateProcessAsUser needs a primary token, and setting the session id on a copy
                // leaves the token the service itself runs with unchanged.
                if (!NativeMethods.DuplicateTokenEx(ownToken, TokenAllAccess, IntPtr.Zero, (int)SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, (int)TOKEN_TYPE.TokenPrimary, out var token))
                {
                    return LogWin32(log, "DuplicateTokenEx");
                }

                try
                {
                    // Passes the session number by reference with its four-byte size; this is what
                    // places the new process in the user's session.
                    if (!NativeMethods.SetTokenInformation(token, 12 /* TokenSessionId */, ref session, sizeof(uint)))
                    {
                        return LogWin32(log, "SetTokenInformation");
                    }

                    return CreateProcessAsUser(token, null, commandLine, null, false, out processId, log);
                }
                finally
                {
                    // The duplicate is closed before the original whether or not the process
                    // started; a started process has its own reference to its token.
                    NativeMethods.CloseHandle(token);
                }
            }
            finally
            {
                NativeMethods.CloseHandle(ownToken);
            }
        }

        /// <summary>
        /// Starts the command line as the logged-on console user, with the full token linked to the
        /// user's filtered token when there is one; if the linked token cannot be read, the user's
        /// ordinary token is used instead.
        /// </summary>
        public bool StartUserProcessAsElevatedUserAccount(string commandLine, out uint processId, ILog log)
        {
            processId = 0;
            if (!GetActiveSessionUserToken(out var userToken))
            {
                return LogWin32(log, "WTSQueryUserToken");
            }

            try
            {
                // the full (elevated) token linked to the user's filtered token
                var linked = IntPtr.Zero;
                // linked receives the handle of the linked token; token equals userToken exactly
                // when the query failed, which the cleanup below relies on.
                var token = NativeMethods.GetTokenInformation(userToken, 19 /* TokenLinkedToken */, out linked, IntPtr.Size, out _) ? linked : userToken;
                try
                {
                    return CreateProcessAsUser(token, null, commandLine, null, false, out processId, log);
                }
                finally
                {
                    // Closes only a linked token obtained here; userToken is closed once by the
                    // outer finally, so no handle is closed twice.
                    if (token != userToken)
                    {
                        NativeMethods.CloseHandle(token);
                    }
                }
            }
            finally
            {
                NativeMethods.CloseHandle(userToken);
            }
        }

        /// <summary>
        /// True only with a console session and a token for it; the caller then owns userToken and
        /// must close it, as both callers here do in a finally block.
        /// </summary>
        public bool GetActiveSessionUserToken(out IntPtr userToken)
        {
            userToken = IntPtr.Zero;
            var session = NativeMethods.WTSGetActiveConsoleSessionId();
            return session != NoSession && NativeMethods.WTSQueryUserToken(session, out userToken);
        }

        /// <summary>
        /// Returns a Process for the started program, or null when there is no console user or the
        /// start fails; nothing is logged. The application path is quoted as the first word of the
        /// command line, so C:\Tools\app.exe with "-q" becomes "C:\Tools\app.exe" -q.
        /// </summary>
        public Process StartProcessAsCurrentUser(string appPath, string cmdLine, string workDir, bool visible)
        {
            if (!GetActiveSessionUserToken(out var token))
            {
                return null;
            }

            try
            {
                return CreateProcessAsUser(token, appPath, cmdLine == null ? $"\"{appPath}\"" : $"\"{appPath}\" {cmdLine}", workDir, visible, out var processId, null)
                    ? Process.GetProcessById((int)processId)
                    : null;
            }
            finally
            {
                NativeMethods.CloseHandle(token);
            }
        }

        public bool SystemLock() => NativeMethods.LockWorkStation();

        /// <summary>
        /// /t 0 means no delay; true means shutdown.exe exited with 0, not that the restart has
        /// already happened.
        /// </summary>
        public bool SystemRestart() => Run("shutdown.exe", "/r /t 0");

        public bool SystemShutdown() => Run("shutdown.exe", "/s /t 0");

        /// <summary>
        /// Builds the token user's environment block, starts the process on the interactive desktop
        /// winsta0\default, returns its id and closes the returned thread and process handles at
        /// once, so callers can follow the process only by id.
        /// </summary>
        private static bool CreateProcessAsUser(IntPtr token, string application, string commandLine, string workDir, bool visible, out uint processId, ILog log)
        {
            processId = 0;
            // cb must hold the marshalled size of the struct; the visible flag picks the
            // wShowWindow value here and whether CreateNoWindow is added below.
            var startup = new NativeMethods.STARTUPINFO { cb = Marshal.SizeOf(typeof(NativeMethods.STARTUPINFO)), lpDesktop = @"winsta0\default", wShowWindow = (short)(visible ? 5 : 0), dwFlags = 1 };
            if (!NativeMethods.CreateEnvironmentBlock(out var environment, token, false))
            {
                // With no block the environment argument is zero, and the new process inherits
                // this process's environment instead of the user's.
                environment = IntPtr.Zero;
            }

            try
            {
                // CreateUnicodeEnvironment is always set, matching the Unicode block that
                // CreateEnvironmentBlock produces; CreateNoWindow is added only for hidden starts.
                if (!NativeMethods.CreateProcessAsUser(token, application, commandLine, IntPtr.Zero, IntPtr.Zero, false,
                        CreateUnicodeEnvironment | (visible ? 0 : CreateNoWindow), environment, workDir, ref startup, out var info))
                {
                    return LogWin32(log, "CreateProcessAsUser");
                }

                processId = info.dwProcessId;
                NativeMethods.CloseHandle(info.hThread);
                NativeMethods.CloseHandle(info.hProcess);
                return true;
            }
            finally
            {
                // Freed only when a block was created; the started process has its own copy of the
                // environment.
                if (environment != IntPtr.Zero)
                {
                    NativeMethods.DestroyEnvironmentBlock(environment);
                }
            }
        }

        /// <summary>
        /// Reads every session of the local server (the zero server handle), copying each record
        /// out of the unmanaged buffer before WTSFreeMemory releases it; a failed enumeration
        /// yields an empty array rather than an exception.
        /// </summary>
        private static NativeMethods.WTS_SESSION_INFO[] EnumerateSessions()
        {
            if (!NativeMethods.WTSEnumerateSessions(IntPtr.Zero, 0, 1, out var buffer, out var count))
            {
                return new NativeMethods.WTS_SESSION_INFO[0];
            }

            try
            {
                // Records lie back to back, so record i starts at buffer + i * size; with a record
                // size of 24, the third session (i = 2) is read at offset 48.
                var size = Marshal.SizeOf(typeof(NativeMethods.WTS_SESSION_INFO));
                return Enumerable.Range(0, count)
                    .Select(i => (NativeMethods.WTS_SESSION_INFO)Marshal.PtrToStructure(buffer + i * size, typeof(NativeMethods.WTS_SESSION_INFO)))
                    .ToArray();
            }
            finally
            {
                NativeMethods.WTSFreeMemory(buffer);
            }
        }

        /// <summary>
        /// Logs the full sc.exe argument line on failure and passes the result through.
        /// </summary>
        private static bool RunSc(string args, ILog log)
        {
            var ok = Run("sc.exe", args);
            if (!ok)
            {
                log?.Error("sc.exe {0} failed", args);
            }

            return ok;
        }

        /// <summary>
        /// Starts the program without a shell or window and waits with no time limit; true only for
        /// exit code 0, false for any other code or when starting throws.
        /// </summary>
        private static bool Run(string file, string args)
        {
            try
            {
                using (var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, CreateNoWindow = true }))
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

        /// <summary>
        /// Must run right after the failing import so the saved last error still belongs to it;
        /// returns false so callers can return its result directly.
        /// </summary>
        private static bool LogWin32(ILog log, string function)
        {
            log?.Error("{0} failed - {1}", function, new Win32Exception(Marshal.GetLastWin32Error()).Message);
            return false;
        }

        private static class NativeMethods
        {
            /// <summary>
            /// With no CharSet the WTSEnumerateSessions import binds to its ANSI form, so the
            /// station name is an ANSI string pointer; the field order must match the native record
            /// because PtrToStructure reads it by layout.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct WTS_SESSION_INFO
            {
                public int SessionID;
                [MarshalAs(UnmanagedType.LPStr)] public string pWinStationName;
                public int State;
            }

            /// <summary>
            /// Unicode layout matching the CharSet of the CreateProcessAsUser import; the fields
            /// follow the native order, and only cb, lpDesktop, dwFlags and wShowWindow are set in
            /// this class.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct STARTUPINFO
            {
                public int cb;
                public string lpReserved;
                public string lpDesktop;
                public string lpTitle;
                public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
                public short wShowWindow, cbReserved2;
                public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
            }

            /// <summary>
            /// Filled by CreateProcessAsUser; both handles are opened for the caller, which closes
            /// them right after reading the process id.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct PROCESS_INFORMATION
            {
                public IntPtr hProcess, hThread;
                public uint dwProcessId, dwThreadId;
            }

            [DllImport("kernel32.dll")]
            public static extern uint WTSGetActiveConsoleSessionId();

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool CloseHandle(IntPtr handle);

            [DllImport("wtsapi32.dll", SetLastError = true)]
            public static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

            [DllImport("wtsapi32.dll", SetLastError = true)]
            public static extern bool WTSEnumerateSessions(IntPtr server, int reserved, int version, out IntPtr sessionInfo, out int count);

            [DllImport("wtsapi32.dll")]
            public static extern void WTSFreeMemory(IntPtr memory);

            [DllImport("advapi32.dll", SetLastError = true)]
            public static extern bool OpenProcessToken(IntPtr process, uint access, out IntPtr token);

            [DllImport("advapi32.dll", SetLastError = true)]
            public static extern bool DuplicateTokenEx(IntPtr token, uint access, IntPtr attributes, int impersonationLevel, int tokenType, out IntPtr newToken);

            [DllImport("advapi32.dll", SetLastError = true)]
            public static extern bool SetTokenInformation(IntPtr token, int infoClass, ref uint info, int length);

            /// <summary>
            /// Declared with an IntPtr result, so it only fits information classes whose data is a
            /// single handle, such as the linked token read above.
            /// </summary>
            [DllImport("advapi32.dll", SetLastError = true)]
            public static extern bool GetTokenInformation(IntPtr token, int infoClass, out IntPtr info, int length, out int returnLength);

            [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool CreateProcessAsUser(IntPtr token, string application, string commandLine, IntPtr processAttributes, IntPtr threadAttributes,
                bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

            [DllImport("userenv.dll", SetLastError = true)]
            public static extern bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit);

            [DllImport("userenv.dll", SetLastError = true)]
            public static extern bool DestroyEnvironmentBlock(IntPtr environment);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool LockWorkStation();
        }
    }

    /// <summary>
    /// Single WMI property reads.
    /// </summary>
    public static class WmiHelper
    {
        /// <summary>
        /// Returns the property of the first instance found as a string, null when that value is
        /// null, and string.Empty when there are no instances or WMI throws. The names go into the
        /// query text as given: root\cimv2, Win32_BIOS and Version query SELECT Version FROM
        /// Win32_BIOS.
        /// </summary>
        public static string GetProp(string nameSpace, string className, string propertyName)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher(nameSpace, $"SELECT {propertyName} FROM {className}"))
                {
                    foreach (var item in searcher.Get())
                    {
                        return item[propertyName]?.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // no WMI, or no such class
            }

            return string.Empty;
        }
    }
}
