using System;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector
{
    /// <summary>
    /// The collection part of the plug-in: it provides the posture data sources and collects them once the start
    /// delay has passed.
    /// </summary>
    public partial class SecurityScoreDataCollectorPlugin : IDataProvider
    {
        private IWscProductListFactory _wscProductListFactory;

        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            InvokeFunction(() =>
            {
                _coreLogic?.CollectData(TimeSpan.FromSeconds(_policy.SecurityCenterNotStartedDelayInSeconds), cancellationToken);
            });
        }
    }
}
