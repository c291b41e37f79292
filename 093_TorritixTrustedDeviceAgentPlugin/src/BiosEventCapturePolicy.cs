/*
 * Holds BIOS event capture settings: retention periods in days for BIOS attribute logs, BIOS event
 * logs and full PLDM event logs, plus the supported PLDM attributes.
 */
using System.Collections.Generic;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    public class BiosEventCapturePolicy : IBiosEventCapturePolicy, IPolicyObject
    {
        #region Public Properties

        public uint BiosAttributesLogRetentionPeriodInDays { get; set; }
        public uint BiosEventLogRetentionPeriodInDays { get; set; }
        /// <summary>
        /// Get-only and created empty, so callers fill this list in place rather than replacing it.
        /// </summary>
        public List<PldmSupportedAttribute> PldmSupportedAttributes { get; } = new();
        public uint FullPldmEventLogRetentionPeriodInDays { get; set; }

        #endregion Public Properties
    }
}
