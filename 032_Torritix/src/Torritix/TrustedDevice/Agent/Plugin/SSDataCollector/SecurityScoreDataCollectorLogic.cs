/*
 * Wires five status collectors (firewall, encryption, TPM, BIOS attribute and anti-virus) into the
 * data pipeline and drives their collection. The constructor pairs each collector object with a
 * FilterableDataSource that wraps that same object and holds the same policy. InitializeCore
 * registers the provider with the data collector and the five sources with the provider, but only
 * when the policy enables collection; StopCore removes them again. CollectData runs the collectors
 * one after another on the calling thread and notifies a source only when its own collector
 * reports success, so one failure does not stop the others. SetPolicy replaces the stored policy
 * and pushes it into all five sources.
 */
using System;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Discovery;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Policy;
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector
{
    public class SecurityScoreDataCollectorLogic : ISecurityScoreDataCollectorLogic
    {
        /// <summary>
        /// Not readonly because SetPolicy replaces it; the constructor rejects a null policy before
        /// any other line reads from it.
        /// </summary>
        private ISecurityScoreDataCollectorPolicy _policy;
        private readonly ILogHelper? _logHelper;
        private readonly IDataCollector _dataCollector;
        private readonly IDataProvider _dataProvider;

        /// <summary>
        /// Each collector is held twice: the data object, which CollectData fills, and the source
        /// wrapping that same object, which the provider exposes. CollectData needs both references
        /// so that a successful fill is followed by a notification on the matching source.
        /// </summary>
        private readonly FilterableDataSource _firewallStatusDataSource;
        private readonly FirewallStatusData _firewallStatusData;

        private readonly FilterableDataSource _encryptionStatusDataSource;
        private readonly EncryptionStatusData _encryptionStatusData;

        private readonly FilterableDataSource _tpmStatusDataSource;
        private readonly TpmStatusData _tpmStatusData;
        
        private readonly FilterableDataSource _biosAttributeStatusDataSource;
        private readonly BiosAttributeStatusData _biosAttributeStatusData;

        private readonly FilterableDataSource _antiVirusStatusDataSource;
        private readonly AntiVirusStatusData _antiVirusStatusData;


        public SecurityScoreDataCollectorLogic(ILogHelper? logHelper,
                                               ISecurityScoreDataCollectorPolicy policy,
                                               IDataCollector dataCollector,
                                               IDataProvider dataProvider,
                                               IWmiEncryptableVolumeFactory wmiEncryptableVolumeFactory,
                                               IRegistryUpgradeCodeManager upgradeCodeMgr,
                                               IBiosAttributePlugin biosAttributePlugin,
                                               IRegistryKeyFactory regKeyFactory,
                                               IWscProductListFactory wscProductListFactory,
                                               IWmiHelperWrapper wmiHelperWrapper)
        {
            _logHelper = logHelper;

            // Checked before anything else because the lines below read delays and encryption
            // product definitions from the policy; the other dependencies are stored without a
            // check.
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));

            _dataCollector = dataCollector;
            _dataProvider = dataProvider;

            _firewallStatusData = new FirewallStatusData(_logHelper, wscProductListFactory, wmiHelperWrapper);
            // The firewall and anti-virus sources also get a delay built from
            // SecurityCenterNotStartedDelayInSeconds, so a value of 30 passes a 30-second
            // TimeSpan; the other three sources get none.
            _firewallStatusDataSource = new FilterableDataSource("Firewall Status", new Guid("60A64EF5-586B-4C73-85B2-0F8A90783BF2"), DataSourceType.EmbedJsonIntoXml, _firewallStatusData, _policy, _logHelper, TimeSpan.FromSeconds(_policy.SecurityCenterNotStartedDelayInSeconds));

            // The encryption collector takes the policy's EncryptionProducts list once, here;
            // SetPolicy later updates the sources but not this list.
            _encryptionStatusData = new EncryptionStatusData(_policy.EncryptionProducts, _logHelper, wmiEncryptableVolumeFactory, upgradeCodeMgr, regKeyFactory);
            _encryptionStatusDataSource = new FilterableDataSource("Encryption Status", new Guid("A8144E2D-1AA3-417F-B8DC-FE7BAE1D31D6"), DataSourceType.EmbedJsonIntoXml, _encryptionStatusData, _policy, _logHelper);

            _tpmStatusData = new TpmStatusData(_logHelper, wmiHelperWrapper);
            _tpmStatusDataSource = new FilterableDataSource("TPM Status", new Guid("BCE653A7-FFF2-4706-9E5B-4DBB2A61F7BD"), DataSourceType.EmbedJsonIntoXml, _tpmStatusData, _policy, _logHelper);

            _biosAttributeStatusData = new BiosAttributeStatusData(biosAttributePlugin, _logHelper);
            _biosAttributeStatusDataSource = new FilterableDataSource("Bios Attribute Status", new Guid("2B5A5459-8AA4-4BA7-9E63-DCC8E5E949C1"), DataSourceType.EmbedJsonIntoXml, _biosAttributeStatusData, _policy, _logHelper);

            _antiVirusStatusData = new AntiVirusStatusData(_logHelper, wscProductListFactory, wmiHelperWrapper);
            _antiVirusStatusDataSource = new FilterableDataSource("Anti-Virus Status", new Guid("8FFD9F23-6026-4D61-B18D-9B0AFD86F607"), DataSourceType.EmbedJsonIntoXml, _antiVirusStatusData, _policy, _logHelper, TimeSpan.FromSeconds(_policy.SecurityCenterNotStartedDelayInSeconds));
        }

        public void InitializeCore()
        {
            // With collection disabled the method returns before the provider is added, so no
            // source is ever exposed.
            if (!_policy.DataCollectionEnabled)
            {
                _logHelper.LogInfo("Data collection disabled");
                return;
            }

            // The provider joins the collector first, and its five sources are then attached in a
            // fixed order.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_firewallStatusDataSource);
            _dataProvider.AddSource(_encryptionStatusDataSource);
            _dataProvider.AddSource(_tpmStatusDataSource);
            _dataProvider.AddSource(_biosAttributeStatusDataSource);
            _dataProvider.AddSource(_antiVirusStatusDataSource);
        }

        public void StopCore()
        {
            // Mirrors InitializeCore: the provider leaves the collector first and its sources are
            // detached afterwards. These calls are made whether or not InitializeCore registered
            // anything.
            _dataCollector.RemoveProvider(_dataProvider);
            _dataProvider.RemoveSource(_firewallStatusDataSource);
            _dataProvider.RemoveSource(_encryptionStatusDataSource);
            _dataProvider.RemoveSource(_tpmStatusDataSource);
            _dataProvider.RemoveSource(_biosAttributeStatusDataSource);
            _dataProvider.RemoveSource(_antiVirusStatusDataSource);
        }

        /// <summary>
        /// Leaves the collector objects as they are; only the stored policy and each source's
        /// policy change.
        /// </summary>
        public void SetPolicy(ISecurityScoreDataCollectorPolicy policy)
        {
            _policy = policy;
            _firewallStatusDataSource.SetPolicy(_policy);
            _encryptionStatusDataSource.SetPolicy(_policy);
            _tpmStatusDataSource.SetPolicy(_policy);
            _biosAttributeStatusDataSource.SetPolicy(_policy);
            _antiVirusStatusDataSource.SetPolicy(_policy);
        }

        /// <summary>
        /// timeSpan is passed to every collector as its service-not-started delay, and the token is
        /// forwarded unchanged. Each collector is called even if an earlier one returned false.
        /// </summary>
        public void CollectData(TimeSpan timeSpan, CancellationToken cancellationToken)
        {
            if (_firewallStatusData.CollectData(timeSpan, cancellationToken))
            {
                _firewallStatusDataSource.NotifyDataAvailable();
            }
            if (_encryptionStatusData.CollectData(timeSpan, cancellationToken))
            {
                _encryptionStatusDataSource.NotifyDataAvailable();
            }
            if (_tpmStatusData.CollectData(timeSpan, cancellationToken))
            {
                _tpmStatusDataSource.NotifyDataAvailable();
            }
            if (_biosAttributeStatusData.CollectData(timeSpan, cancellationToken))
            {
                _biosAttributeStatusDataSource.NotifyDataAvailable();
            }
            if (_antiVirusStatusData.CollectData(timeSpan, cancellationToken))
            {
                _antiVirusStatusDataSource.NotifyDataAvailable();
            }
        }
    }
}
