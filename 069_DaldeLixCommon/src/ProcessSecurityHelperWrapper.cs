using DaldeLix.Security;
using DaldeLix.Security.Interfaces;
using System.Diagnostics;

namespace DaldeLix.Common
{
    /// <summary>
    /// Each method builds a new ProcessSecurityHelper with a null argument per call, so no helper
    /// state is shared or cached between calls.
    /// </summary>
    public static class ProcessSecurityHelperWrapper
    {
        /// <summary>
        /// Determines whether current process is running under elevated privileges
        /// </summary>
        /// <returns>True if process is running as administrator, otherwise false</returns>
        public static bool IsCurrentProcessRunningElevated()
        {
            // The result reflects the process at call time; it is recomputed on every call rather
            // than remembered.
            return new ProcessSecurityHelper(null).IsCurrentProcessElevated();
        }

        /// <summary>
        /// Determines whether given process is running under elevated privileges
        /// </summary>
        /// <param name="process">The process to test for elevation.</param>
        /// <returns>
        ///   <c>True</c> if process is elevated; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsProcessRunningElevated(Process process)
        {
            // The process is passed straight through; what happens for a null or exited process is
            // decided by ProcessSecurityHelper.
            return new ProcessSecurityHelper(null).IsProcessElevated(process);
        }

        /// <summary>
        /// Determines whether the provided processes integrity level is one of the provided valid integrity options.
        /// </summary>
        /// <param name="process">The process to test.</param>
        /// <param name="validIntegrityLevelOptions">The valid integrity level options, when the process integrity level matches one of these it is considered valid.</param>
        /// <returns>
        ///   <c>True</c> if the process has valid integrity; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsProcessIntegrityValid(Process process, ValidIntegrityLevelOption validIntegrityLevelOptions)
        {
            // The option value is passed unchanged, so any combination of levels it holds is
            // interpreted by ProcessSecurityHelper.
            return new ProcessSecurityHelper(null).IsProcessIntegrityValid(process, validIntegrityLevelOptions);
        }

        /// <summary>
        /// Gets the process integrity level.
        /// </summary>
        /// <param name="process">The process.</param>
        public static IntegrityLevel GetProcessIntegrityLevel(Process process)
        {
            return new ProcessSecurityHelper(null).GetProcessIntegrityLevel(process);
        }
    }
}
