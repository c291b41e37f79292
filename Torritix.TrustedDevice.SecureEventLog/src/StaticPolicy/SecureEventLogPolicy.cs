using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog.StaticPolicy
{
    /// <summary>
    /// Policy group "SecureEventLogPolicy": when a log file rolls over.
    /// </summary>
    public class SecureEventLogPolicy : ISecureEventLogPolicy
    {
        /// <summary>
        /// A log file rolls over once it would grow past this size (0: no limit).
        /// </summary>
        public int MaxFileSizeInBytes { get; set; } = 1024 * 1024;

        /// <summary>
        /// A log file rolls over once its first record is older than this (0: no limit).
        /// </summary>
        public int MaxAgeInMinutes { get; set; }
    }
}
