using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// IoA Detection Engine Interface
    /// </summary>
    public interface IIoADetectionEngine
    {
        /// <summary>
        /// Getter/Setter for the <see cref="IoADataSource"/>, the Detection Engine will request
        /// the data source to populate a default policy if it is not valid initially.  UI is responsible
        /// for updating the policy and requesting the Detection Engine to update it via this interface
        /// </summary>
        IoADataSource IoADataSource { get; set; }

        /// <summary>
        /// Getter for the active threat chains.  UI will subscribe to state changes to call this method to populate its
        /// threat chain collection
        /// </summary>
        IEnumerable<IThreatChain> ThreatChains { get; }
        
        /// <summary>
        /// Method to initialize the engine with a list of policies.  This enables a way to test using policies using the
        /// Ui before updating policy manager
        /// </summary>
        /// <param name="threatChainPolicies">An <see cref="IEnumerable{IPolicyObject}"/> to use to initialize threat chains</param>
        /// <returns>
        /// true if policy is valid; otherwise.false
        /// </returns>
        bool InitializeChains(IEnumerable<IThreatChainPolicy> threatChainPolicies);

        /// <summary>
        /// Method to process incoming events from IThreatEvents secure event log retriever.
        /// </summary>
        /// <param name="events">Threat events to process</param>
        /// <param name="attribStates">A dictionary that contains all attribute states the engine will use for threat chain processing</param>
        /// <returns>
        /// A list of <see cref="IThreatStateChange"/> for each attack chain the incoming events effected
        /// </returns>
        IEnumerable<IThreatStateChange> ProcessIncomingEvents(IEnumerable<IThreatEvent> events, IDictionary<AttributeEnums.BIOSGeneratedEventCode, string> attribStates);

        /// <summary>
        /// Sends telemetry data for use in data analytics
        /// </summary>
        bool UploadTelemetryData();
    }
}
