using System;

// ILogHelper and LogHelper sit in the parent namespace of Torritix.TrustedDevice.Common and
// Torritix.TrustedDevice.Common.Interfaces: the files that use them import one or the other, and every
// such file lies inside Torritix.TrustedDevice, where the parent namespace is searched without an import.
namespace Torritix.TrustedDevice
{
    /// <summary>
    /// Logging front end of the trusted-device plug-ins and libraries.
    /// </summary>
    public interface ILogHelper
    {
        void LogTrace(string message);

        void LogDebug(string message);

        void LogVerbose(string message);

        void LogInfo(string message);

        void LogWarning(string message);

        void LogError(string message);

        void LogException(Exception exception);

        void LogException(string message, Exception exception);

        /// <summary>
        /// The DaldeLix logger written to (null when the messages go to Trace).
        /// </summary>
        DaldeLix.Common.ILog Instance { get; }
    }
}
