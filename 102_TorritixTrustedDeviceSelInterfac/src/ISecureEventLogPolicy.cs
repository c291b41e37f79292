using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Sel.Interfaces;

/// <summary>
/// Limits that trigger a log rollover, one for size and one for age.
/// </summary>
public interface ISecureEventLogPolicy : IPolicyObject
{
    /// <summary>
    /// Defined maximum log file size, Rolled over to new log file, when exceeds defined size
    /// </summary>
    int MaxFileSizeInBytes { get; }

    /// <summary>
    /// Defined maximum age of log file, Rolled over to new log file, when logs are older than defined maxage
    /// </summary>
    int MaxAgeInMinutes { get; }
}
