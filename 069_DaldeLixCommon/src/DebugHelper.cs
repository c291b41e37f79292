/*
 * Sets a thread's culture from a DebugForceCulture value under the product's HKEY_LOCAL_MACHINE
 * key so that localized output can be tried out. Because of Conditional("DEBUG"), calls are
 * compiled away unless the caller defines DEBUG.
 */
using Microsoft.Win32;
using System.Runtime.Versioning;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

#pragma warning disable CA1416 // Validate platform compatibility
namespace DaldeLix.Common
{
    [SupportedOSPlatform("windows")]
    public static class DebugHelper
    {
        // Used to force the thread culture for debug purpose only
        [ExcludeFromCodeCoverage]
        [Conditional("DEBUG")]
        public static void SetCulture(Thread thread, string strProductRegKey = "")
        {
            // An empty key path leaves the culture untouched.
            if (string.IsNullOrEmpty(strProductRegKey))
                return;
            try
            {
                // set to current thread if not passed
                if (thread == null)
                    thread = Thread.CurrentThread;

                // A missing key yields null and leaves the culture unchanged.
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(strProductRegKey))
                {
                    if (key != null)
                    {
                        RegKeyValueString debugLanguage = new RegKeyValueString("DebugForceCulture");
                        string debugLanguageValue = debugLanguage.GetValue(key);
                        if (!string.IsNullOrEmpty(debugLanguageValue))
                        {
                            // Both cultures get the same name, so a value of fr-FR affects number
                            // formats and resource lookup alike.
                            thread.CurrentCulture = new CultureInfo(debugLanguageValue);
                            thread.CurrentUICulture = new CultureInfo(debugLanguageValue);
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as an unknown culture name or denied registry access, is
                // swallowed so the caller carries on.
                ;
            }
        }
    }
}
#pragma warning restore CA1416 // Validate platform compatibility
