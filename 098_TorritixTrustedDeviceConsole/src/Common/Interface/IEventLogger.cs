namespace Torritix.TrustedDevice.Console.Common.Interface
{
    using Torritix.TrustedDevice.Console.Model;

    /// <summary>
    /// Reads the results of the agent plug-ins from the Windows event log.
    /// </summary>
    public interface IEventLogger
    {
        /// <summary>
        /// The latest security score with the result codes of the verifications; null when the agent has not
        /// written one yet.
        /// </summary>
        SecurityScore GetSecurityScoreEventLog();
    }
}
