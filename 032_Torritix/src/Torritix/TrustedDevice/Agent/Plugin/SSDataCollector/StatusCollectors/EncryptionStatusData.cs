/*
 * Gathers encryption status from three sources. Volumes come from the encryptable volume factory,
 * installed products are matched against the policy's detection definitions, and file encryption
 * filter drivers are listed by FileEncryptionStatusHelper. CollectData clears the previous results
 * and stamps the time first, then fills each list in turn. An exception while checking product
 * definitions is caught and logged, leaving only the products found before it.
 * CollectionSuccessful becomes true at the end of any run that does not throw, so partial results
 * still count as success.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Discovery;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    [Serializable]
    [JsonObject]
    [System.Runtime.Serialization.DataContract(Name = nameof(EncryptionStatusData))]
    public class EncryptionStatusData : IEncryptionStatusData, IFilterableData
    {
        private readonly ILogHelper? _logHelper;
        private readonly IWmiEncryptableVolumeFactory _encryptableVolumeFactory;
        private readonly IRegistryUpgradeCodeManager _upgradeCodeMgr;
        private readonly IRegistryKeyFactory _regKeyFactory;
        /// <summary>
        /// Taken from the policy at construction. When null, product detection is skipped entirely.
        /// </summary>
        private readonly List<ProductDetectionDefinition> ProductDetectionDefinitions;

        [JsonProperty("CollectionSuccessful")]
        public bool CollectionSuccessful { get; set; }

        [JsonProperty("BitlockerStatus")]
        public List<EncryptableVolume> BitlockerStatus { get; private set; }

        [JsonProperty("Products")]
        public List<ProductDetectionDefinition> DetectedProducts { get; private set; }

        /// <summary>
        /// Getter-only list created once in the constructor; each run clears it and hands this same
        /// list to the helper.
        /// </summary>
        [JsonProperty("FileEncryptionDrivers")]
        public List<FileEncryptionProduct> FileEncryptionDrivers { get; }

        [JsonProperty("LocalCollectionTime")]
        public DateTime LocalCollectionTime { get; set; }

        public EncryptionStatusData(List<ProductDetectionDefinition> productDetectionDefinitions, ILogHelper? logHelper, IWmiEncryptableVolumeFactory volumeFactory, IRegistryUpgradeCodeManager upgradeCodeMgr, IRegistryKeyFactory regKeyFactory)
        {
            ProductDetectionDefinitions = productDetectionDefinitions;
            _logHelper = logHelper;
            _encryptableVolumeFactory = volumeFactory;
            _upgradeCodeMgr = upgradeCodeMgr;
            _regKeyFactory = regKeyFactory;
            BitlockerStatus = new List<EncryptableVolume>();
            DetectedProducts = new List<ProductDetectionDefinition>();
            FileEncryptionDrivers = new List<FileEncryptionProduct>();
        }

        public bool CollectData(TimeSpan? serviceNotStartedDelay = null, CancellationToken? cancellationToken = null)
        {
            _logHelper?.LogTrace($@"EncryptionStatusData - CollectData - begin");
            Reset();

            // If the factory or its result is null, BitlockerStatus stays as the empty list that
            // Reset just cleared.
            var encryptableVolumeList = _encryptableVolumeFactory?.Discover();
            if (encryptableVolumeList != null)
            {
                // Replaces the list instead of filling it, wrapping each discovered item in a new
                // EncryptableVolume.
                BitlockerStatus = encryptableVolumeList.Select(x => new EncryptableVolume(x)).ToList();
            }

            // Search for instances of non Bitlocker encryption products
            if (ProductDetectionDefinitions != null)
            {
                // A single try surrounds the whole loop, so an exception from one definition stops
                // the checks for all later definitions.
                try
                {
                    foreach (var productDefinition in ProductDetectionDefinitions)
                    {
                        // A definition is added once at most per run, since each appears once in
                        // the loop and the list was cleared by Reset.
                        if (productDefinition.IsPresent(_logHelper, _upgradeCodeMgr, _regKeyFactory))
                        {
                            DetectedProducts.Add(productDefinition);
                        }
                    }
                }
                catch (Exception e)
                {
                    _logHelper?.LogException($@"EncryptionStatusData - CollectData - Exception occured while searching for installed encryption products", e);
                }
            }

            var fileEncryptionStatusHelper = new FileEncryptionStatusHelper(_logHelper);
            fileEncryptionStatusHelper.CollectFileEncryptionFiltersList(FileEncryptionDrivers);

            // Last thing to do - set the collection status
            CollectionSuccessful = true;

            _logHelper?.LogTrace($@"EncryptionStatusData - CollectData - end");

            return CollectionSuccessful;
        }

        /// <summary>
        /// Lists are cleared in place. FileEncryptionDrivers has no setter, so clearing it here is
        /// the only thing that keeps drivers from earlier runs out of the results.
        /// </summary>
        private void Reset()
        {
            CollectionSuccessful = false;
            BitlockerStatus.Clear();
            DetectedProducts.Clear();
            FileEncryptionDrivers.Clear();
            LocalCollectionTime = DateTime.Now;
        }
    }
}
