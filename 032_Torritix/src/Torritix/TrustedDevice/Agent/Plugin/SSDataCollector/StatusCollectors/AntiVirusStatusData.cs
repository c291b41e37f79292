/*
 * Collects anti-virus product status by passing the AntiVirus provider kind to the shared
 * SecurityProduct routine and copying its outputs onto this object. Each call asks the factory for
 * a fresh product list, so no list is kept between runs.
 */
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    [Serializable]
    [JsonObject]
    [DataContract(Name = nameof(AntiVirusStatusData))]
    public partial class AntiVirusStatusData : IProductStatusData, IFilterableData
    {
        public bool CollectionSuccessful { get; set; }

        public List<IWscProductStatusData> ProductStatuses { get; internal set; }

        public DateTime LocalCollectionTime { get; set; }

        private readonly ILogHelper? _logHelper;
        private readonly IWmiHelperWrapper _wmiHelperWrapper;

        public AntiVirusStatusData(
            ILogHelper? logHelper,
            IWscProductListFactory wscProductListFactory,
            IWmiHelperWrapper wmiHelperWrapper)
        {
            _logHelper = logHelper;
            _wscProductListFactory = wscProductListFactory;
            _wmiHelperWrapper = wmiHelperWrapper;
        }

        /// <summary>
        /// The delay and the token are passed through unchanged. The return value is the same flag
        /// stored in CollectionSuccessful.
        /// </summary>
        public bool CollectData(TimeSpan? serviceNotStartedDelay = null, CancellationToken? cancellationToken = null)
        {
            _logHelper?.LogTrace($@"AntiVirusStatusData - CollectData - begin");

            var wscProductList = _wscProductListFactory.Create(_logHelper);

            CollectionSuccessful = SecurityProduct.CollectSecurityProductData(SecurityProduct.WscSecurityProviders.AntiVirus, serviceNotStartedDelay, _logHelper, wscProductList, _wmiHelperWrapper, out List<IWscProductStatusData> wscProductStatuses, out DateTime localCollectionTime, cancellationToken);

            // Out values are stored even when the routine reports failure, so a failed run still
            // replaces the previous statuses and time.
            ProductStatuses = wscProductStatuses;
            LocalCollectionTime = localCollectionTime;

            _logHelper?.LogTrace($@"AntiVirusStatusData - CollectData - end");
            return CollectionSuccessful;
        }
    }
}
