/*
 * Collects the firewall posture: the firewall products listed through the Security Center helper,
 * and whether the system firewall is on for each of its three profiles. The product part alone
 * decides CollectionSuccessful. The three profile flags are read from the registry on every call
 * whatever that result is, and each falls back to false when it cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    /// <summary>
    /// The firewalls the Security Center lists, and whether the system firewall is on for the domain, private and
    /// public profiles (EnableFirewall of each profile of the firewall policy).
    /// </summary>
    [Serializable]
    [JsonObject]
    public class FirewallStatusData : IFirewallStatusData, IFilterableData
    {
        /// <summary>
        /// The per-profile subkeys under this path hold the EnableFirewall value that
        /// ProfileEnabled reads.
        /// </summary>
        public const string FirewallPolicyKey = @"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy";
        private readonly ILogHelper _logHelper;
        private readonly IWscProductListFactory _wscProductListFactory;
        private readonly IWmiHelperWrapper _wmiHelperWrapper;

        public FirewallStatusData(ILogHelper logHelper, IWscProductListFactory wscProductListFactory, IWmiHelperWrapper wmiHelperWrapper)
        {
            _logHelper = logHelper;
            _wscProductListFactory = wscProductListFactory;
            _wmiHelperWrapper = wmiHelperWrapper;
        }

        public bool CollectionSuccessful { get; set; }

        public List<IWscProductStatusData> ProductStatuses { get; private set; } = new List<IWscProductStatusData>();

        public bool DomainEnabled { get; private set; }

        public bool PrivateEnabled { get; private set; }

        public bool PublicEnabled { get; private set; }

        public DateTime LocalCollectionTime { get; set; }

        public bool CollectData(TimeSpan? serviceNotStartedDelay = null, CancellationToken? cancellationToken = null)
        {
            _logHelper?.LogTrace("FirewallStatusData - CollectData - begin");
            // With no factory, null is passed as the product list.
            CollectionSuccessful = SecurityProduct.CollectSecurityProductData(SecurityProduct.WscSecurityProviders.Firewall, serviceNotStartedDelay, _logHelper,
                _wscProductListFactory?.Create(_logHelper), _wmiHelperWrapper, out List<IWscProductStatusData> statuses, out DateTime collectionTime, cancellationToken);
            ProductStatuses = statuses;
            LocalCollectionTime = collectionTime;
            DomainEnabled = ProfileEnabled("DomainProfile");
            // The registry names the private profile StandardProfile.
            PrivateEnabled = ProfileEnabled("StandardProfile");
            PublicEnabled = ProfileEnabled("PublicProfile");
            _logHelper?.LogTrace("FirewallStatusData - CollectData - end");
            return CollectionSuccessful;
        }

        private bool ProfileEnabled(string profile)
        {
            try
            {
                // The 64-bit view is opened explicitly, so the same key is read whether the
                // process runs as 32-bit or 64-bit.
                using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey($@"{FirewallPolicyKey}\{profile}"))
                {
                    // Only an integer other than zero counts as on; a missing key, a missing value
                    // or a value of another type gives false.
                    return key?.GetValue("EnableFirewall") is int enabled && enabled != 0;
                }
            }
            catch (Exception e)
            {
                // A failed read is logged and reported as off, and it does not fail the
                // collection.
                _logHelper?.LogException($"Reading the firewall {profile} failed", e);
                return false;
            }
        }
    }
}
