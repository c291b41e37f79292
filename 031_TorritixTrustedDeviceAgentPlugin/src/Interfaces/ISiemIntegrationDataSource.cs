using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.DataAggregator;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    /// <summary>
    /// Interface definition for a source of SIEM Integration data.
    /// </summary>
    public interface ISiemIntegrationDataSource : IDataSource
    {
        /// <summary>
        /// This method notifies the listener that data has been created but not yet transferred. 
        /// It does not flush data to the listener
        /// </summary>
        void NotifyDataAvailable();

        /// <summary>
        /// Update the transmittable data, that is get the latest SIEM Integration telemetry.
        /// </summary>
        /// <param name="data">SIEM Integration telemetry data to be provided to the spire.</param>
        void UpdateData(ISiemIntegrationTelemetry data);
    }
}
