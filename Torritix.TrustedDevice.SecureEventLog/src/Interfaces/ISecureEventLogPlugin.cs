using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog.Interfaces
{
    /// <summary>
    /// The secure event log plug-in: opens, creates and lists the event queues of the agent.
    /// </summary>
    public interface ISecureEventLogPlugin : IEventQueueController
    {
    }

    /// <summary>
    /// A metadata file supplied by the caller instead of the one in the event log folder.
    /// </summary>
    public interface IMetadataFile : IControlledFile
    {
    }
}
