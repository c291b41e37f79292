using DaldeLix.Common;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Collections.Generic;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces
{
    /// <summary>
    ///     Interface defining the SS Data Publisher Plugin framework object.
    /// </summary>
    public interface ISSDataPublisherPlugin : ITrustedDevicePluginBase, IFrameworkPlugin, IDataProvider
    {
        /// <summary>
        ///     Retrieves the most recent report.
        /// </summary>
        /// <returns>SecurityScore Report object.</returns>
        SecurityScoreReport RetrieveSecurityScoreReport();

        /// <summary>
        ///     Retrieves the latest measurements regarding one of the security components.
        /// </summary>
        /// <param name="component">Target component to get measurements for.</param>
        /// <returns>An IEnumerable containing the data of interest (as type object -- you'll need to cast it).</returns>
        IEnumerable<object> GetComponentData(SecurityScoreComponent component);
    }
}
