using DaldeLix.Common;

namespace Torritix.Client.TrustedDevice.Service.Utility
{
    /// <summary>
    /// Service control manager settings of the trusted-device service.
    /// </summary>
    internal static class NativeMethods
    {
        private const string ServiceName = "TorritixTrustedDevice";
        private const int RestartDelayMilliseconds = 60000;
        private const int ResetPeriodSeconds = 86400;

        /// <summary>
        /// Has the service control manager restart the service a minute after it fails (Windows; elsewhere the
        /// service runner decides).
        /// </summary>
        internal static bool SetServiceRecoveryAction(ILog log)
        {
            return Platform.Instance.Family != Platform.Family.Windows ||
                   new PlatformWindowsHelper().SetServiceRecoveryAction(ServiceName, FailureAction.RestartService, string.Empty, RestartDelayMilliseconds, ResetPeriodSeconds, log);
        }
    }
}
