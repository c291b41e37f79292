/*
 * Reads the TPM state from WMI into two flags and records when it was read. Both flags are reset
 * first, so a failed query leaves them false and sets CollectionSuccessful to false.
 */
using System;
using System.Threading;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    /// <summary>
    /// Whether the device has a TPM and it is enabled and activated (WMI Win32_Tpm).
    /// </summary>
    [Serializable]
    [JsonObject]
    public class TpmStatusData : ITpmStatusData, IFilterableData
    {
        private readonly ILogHelper _logHelper;
        private readonly IWmiHelperWrapper _wmiHelperWrapper;

        public TpmStatusData(ILogHelper logHelper, IWmiHelperWrapper wmiHelperWrapper)
        {
            _logHelper = logHelper;
            _wmiHelperWrapper = wmiHelperWrapper;
        }

        public bool CollectionSuccessful { get; set; }

        public bool Present { get; private set; }

        public bool Enabled { get; private set; }

        public DateTime LocalCollectionTime { get; set; }

        public bool CollectData(TimeSpan? serviceNotStartedDelay = null, CancellationToken? cancellationToken = null)
        {
            Present = false;
            Enabled = false;
            // Local time, set before the query so it is recorded even when the query fails.
            LocalCollectionTime = DateTime.Now;
            try
            {
                // Present is true when the query's return value is above zero.
                Present = _wmiHelperWrapper.ConnectAndQueryObjects(@"root\CIMV2\Security\MicrosoftTpm", "Win32_Tpm", true) > 0;
                foreach (var tpm in _wmiHelperWrapper.Collection)
                {
                    // Both initial values must read "True", in any letter case. With several TPMs
                    // the last one listed decides, and with none Enabled stays false.
                    Enabled = string.Equals(_wmiHelperWrapper.GetProp(tpm, "IsEnabled_InitialValue"), "True", StringComparison.OrdinalIgnoreCase)
                              && string.Equals(_wmiHelperWrapper.GetProp(tpm, "IsActivated_InitialValue"), "True", StringComparison.OrdinalIgnoreCase);
                }

                CollectionSuccessful = true;
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Reading the TPM status failed", e);
                CollectionSuccessful = false;
            }

            return CollectionSuccessful;
        }
    }
}
