/*
 * Records whether a BIOS admin password is set, read through the BIOS attribute plugin, together
 * with the time and outcome of that read. CollectData resets all three properties first. Any
 * exception during the read is logged and leaves both flags false.
 */
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    [Serializable]
    [DataContract(Name = nameof(BiosAttributeStatusData))]
    [JsonObject]
    public class BiosAttributeStatusData : IBiosAttributeStatusData, IFilterableData
    {
        private readonly ILogHelper? _logHelper;
        private readonly IBiosAttributePlugin _biosAttributePlugin;

        [JsonProperty("CollectionSuccessful")]
        public bool CollectionSuccessful { get; set; }

        [JsonProperty("BiosAdminPasswordSet")]
        public bool BiosAdminPasswordSet { get; private set; }

        [JsonProperty("LocalCollectionTime")]
        public DateTime LocalCollectionTime { get; set; }

        public BiosAttributeStatusData(IBiosAttributePlugin biosAttributePlugin, ILogHelper? logHelper)
        {
            _logHelper = logHelper;
            _biosAttributePlugin = biosAttributePlugin;
        }

        public bool CollectData(TimeSpan? serviceNotStartedDelay = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            _logHelper?.LogTrace($@"{nameof(BiosAttributeStatusData)} - CollectData - begin");

            // Reset runs before the read, so a failed run never shows the previous run's result.
            // LocalCollectionTime marks the start of the attempt.
            Reset();

            try
            {
                // The transform maps a stored value of 1 to true and any other number, such as 0
                // or 2, to false.
                BiosAdminPasswordSet = _biosAttributePlugin.GetValue(CustomToken.AdminPassword).Value.
                    GetOrTransform(ushortVal => ushortVal == 1);
                // This line is reached only if the read and transform did not throw, so it is the
                // sole place that marks success.
                CollectionSuccessful = true;
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Caught exception collecting BIOS attribute status", e);
            }

            if (!CollectionSuccessful)
            {
                _logHelper?.LogTrace("BiosAttributeStatusData - Unable to retrieve BIOS attribute status");
            }

            _logHelper?.LogTrace($@"{nameof(BiosAttributeStatusData)} - CollectData - end");

            return CollectionSuccessful;
        }

        private void Reset()
        {
            BiosAdminPasswordSet = false;
            CollectionSuccessful = false;
            LocalCollectionTime = DateTime.Now;
        }
    }
}
