using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// The data source though which the SIEM Integration data is harvested.
    /// </summary>
    public class SiemIntegrationDataSource : DataSource, ISiemIntegrationDataSource
    {
        #region Private variables

        private ISiemIntegrationTelemetry _data = null;

        private const string _dataDescription = "SIEM Integration Telemetry";

        #endregion

        #region Constructors

        /// <summary>
        /// The Guid identifies this data source to consumers and must stay stable across builds.
        /// </summary>
        public SiemIntegrationDataSource(ILogHelper logHelper) :
            base("SIEM Integration Data Source", new Guid("08395498-F4E1-456F-B435-8E28F7038234"), DataSourceType.DataGenerator, logHelper)
        {
            // Currently tightly binding the SIEM Integration data source to be readable by VelaPlugin. Future steps
            // could also support JSON-formatted data.
            this.AddDataType(new VelaDataType());
        }

        #endregion

        #region ISiemIntegrationDataSource

        /// <summary>
        /// Gets the SIEM Integration telemetry data for a registered data consume.
        /// </summary>
        /// <param name="filter">The data source filter, in this case the serialized SIEM Integration filter.</param>
        /// <param name="cancellationToken">An optional cancelation token.</param>
        /// <param name="applyDataFilter">Whether to apply the filter to the returned data.</param>
        /// <returns></returns>
        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            // A null filter throws, but empty telemetry returns null, which means nothing to send.
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            if (_data == null)
            {
                LogHelper.LogInfo($"No {_dataDescription} is available [Consumer={filter.DataConsumerId}]");
                return null;
            }

            if (applyDataFilter)
            {
                // Parses the high-water mark from filter.Location. A missing or unparseable value
                // gives 0, so everything is sent.
                SiemIntegrationDataFilter combinedFilter = ProcessDataFilter(filter);

                // If we have no new events to report since the last upload, no-op.
                if(combinedFilter.EpochHighWaterMark > _data.EpochTimestamp)
                {
                    return null;
                }

                // Move the cutoff time ahead so that the same events are not sent multiple times.
                combinedFilter.EpochHighWaterMark = _data.EpochTimestamp + 1;
                // The updated mark is written back into the caller's filter, so that filter
                // carries the state to the next call.
                filter.Location = JsonConvert.SerializeObject(combinedFilter);
            }

            LogHelper.LogInfo($"Transmitting {_dataDescription} to the consumed data source [Consumer={filter.DataConsumerId}]");

            return _data;
        }

        /// <summary>
        /// This method notifies the listener that data has been created but not yet transferred. 
        /// It does not flush data to the listener.
        /// </summary>
        public void NotifyDataAvailable()
        {
            this.NotifyDataAvailable(_dataDescription);
        }

        /// <summary>
        /// Method to update _data.
        /// </summary>
        /// <param name="data"></param>
        public void UpdateData(ISiemIntegrationTelemetry data)
        {
            // The latest snapshot replaces the previous one, and null stops further sends.
            _data = data;
        }

        #endregion

        #region Private methods

        private SiemIntegrationDataFilter ProcessDataFilter(IDataFilter filter)
        {
            var siemIntegrationDataFilter = default(SiemIntegrationDataFilter);
            if (string.IsNullOrWhiteSpace(filter.Location))
            {
                LogHelper.LogTrace($"Collect current SIEM Integration Telemetry");
            }
            else
            {
                try
                {
                    // The literal JSON "null" deserializes to null, which the final coalesce turns
                    // into a default filter.
                    siemIntegrationDataFilter = JsonConvert.DeserializeObject<SiemIntegrationDataFilter>(filter.Location);
                    LogHelper.LogTrace($"Collecting current {_dataDescription} after {siemIntegrationDataFilter.EpochHighWaterMark}");
                }
                catch (Exception)
                {
                    LogHelper.LogError($"Failed to parse {_dataDescription} cutoff date ({filter.Location})");
                }
            }
            // Never returns null; the default has EpochHighWaterMark 0.
            return siemIntegrationDataFilter ?? new SiemIntegrationDataFilter();
        }

        #endregion
    }
}
