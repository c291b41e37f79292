/*
 * Declares a BIOS event record holding its event code, its new and old data as untyped objects,
 * and a correlation ID string.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
    public interface IBiosEventRecord
    {
        BIOSGeneratedEventCode EventCode { get; set; }
        object NewData { get; set; }
        object OldData { get; set; }
        string CorrelationId { get; set; }
    }
}
