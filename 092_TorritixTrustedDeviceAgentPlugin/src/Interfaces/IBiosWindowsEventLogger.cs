/*
 * Contract for turning a BIOS result into event-log and log entries, one method per outcome kind.
 */
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Interfaces
{
    public interface IBiosWindowsEventLogger
    {
        void LogSuccess(IResult result);
        void LogUnsupported(IResult result);
        void LogError(IResult result);
        void LogOutOfDateBiosVersion(IResult result);
    }
}
