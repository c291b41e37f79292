using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces
{
    /// <summary>
    /// An interface defining the capabilities of a Torritix policy used by the
    /// <see cref="BiosEventCapturePlugin"/> to configure its behavior.
    /// </summary>
    public interface IBiosEventCapturePolicy : IPolicyObject
    {
        /// <summary>
        /// A list of <see cref="PldmSupportedAttribute"/> enumerating the PLDM RDEs that are to be
        /// monitored by the <see cref="BiosEventCapturePlugin"/>.
        /// </summary>
        List<PldmSupportedAttribute> PldmSupportedAttributes { get; }

        /// <summary>
        /// This determines how long BIOS attribute events are retained on the system in days.
        /// </summary>
        uint BiosAttributesLogRetentionPeriodInDays { get; }

        /// <summary>
        /// This determines how long BIOS events are retained on the system in days.
        /// </summary>
        uint BiosEventLogRetentionPeriodInDays { get; }

        /// <summary>
        /// This determines how long full PLDM events are retained on the system in days.
        /// </summary>
        uint FullPldmEventLogRetentionPeriodInDays { get; }
    }
}
