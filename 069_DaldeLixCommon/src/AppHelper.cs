using Microsoft.Win32;
using System.Security.Principal;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
#pragma warning disable CA1416 // Validate platform compatibility
namespace DaldeLix.Common
{
    public static class AppHelper
    {
        /// <summary>
        /// Used to get the .net framework installation path for the system.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public static string GetDotNetFrameworkDirectory()
        {
            // The path is built from the runtime version this process is running on, e.g. 8.0.1
            // gives ...\Microsoft.NETCore.App\8.0.1, and assumes the default install drive.
            return string.Format($@"C:\Program Files\dotnet\shared\Microsoft.NETCore.App\{Environment.Version}");
        }

        /// <summary>
        /// Used to get the Windows MachineGuid from registry.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public static string GetWindowsMachineGuid()
        {
            string regKeyPath = @"SOFTWARE\Microsoft\Cryptography";
            try
            {
                // The 64-bit view is opened explicitly so a 32-bit process reads the same key
                // instead of the redirected WOW6432Node copy.
                using (RegistryKey lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (RegistryKey? key = lmKey.OpenSubKey(regKeyPath))
                    {
                        if (key != null)
                        {
                            // A missing value yields the empty-string default, so callers never
                            // receive null.
                            string machineGuid = (string)key.GetValue("MachineGuid", string.Empty)!;
                            return machineGuid ?? string.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Used to check whether current application is running into admin mode
        /// </summary>
        [Obsolete("This method will be deprecated in the future. Please use either the Security Library method IsCurrentProcessElevated() from the ProcessSecurityHelper class or the LORVENIA method ProcessSecurityHelperWrapper.IsCurrentProcessRunningElevated().", false)]
        public static bool IsRunAsAdmin()
        {
            return ProcessSecurityHelperWrapper.IsCurrentProcessRunningElevated();
        }

        /// <summary>
        /// Used to invoke process run as an Admin
        /// </summary>
        /// <param name="filePath">application path needs be launched</param>
        /// <param name="args">command arguments</param>
        [ExcludeFromCodeCoverage]
        [Obsolete("Use Platform.Instance.RunUserProcessAsSystemAccount")]
        public static bool RunUserProcessAsAdmin(string filePath, string args)
        {
            Process? processLaunched;
            // The launched process handle is discarded; only the success flag reaches the caller.
            return Platform.Instance.RunUserProcessAsSystemAccount(filePath, args, out processLaunched);
        }
        }

}
#pragma warning restore CA1416 // Validate platform compatibility
