/**
 * Encapsulates a data source which represents the Endpoint Data model data.
 */

using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.EndpointData.DataModel
{
    /// <summary>
    /// Encapsulates a data source which represents the Endpoint Data data.
    /// </summary>
    public class EndpointDataSource : DataSource
    {
        /// <summary>
        /// Holds the latest reference passed to Process; it is null until the first collection.
        /// </summary>
        private IEndpointDataInfo _data;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logHelper">Used for logging support</param>
        public EndpointDataSource(ILogHelper logHelper) : base("Endpoint", new Guid("042C9332-D58E-4AFA-9DFB-34D05356F0C1"), DataSourceType.Event, logHelper)
        {
            // Add the data type(s) supported
            AddDataType(new VelaDataType());
            // A single source is offered under both data types.
            AddDataType(new SecurityScoreDataType());
        }

        /// <summary>
        /// Processes the specified data.
        /// </summary>
        /// <param name="data">The data (Endpoint data object).</param>
        public void Process(IEndpointDataInfo data)
        {
            // Overwrites the previous data; no history is kept.
            _data = data;
        }

        /// <summary>
        /// Get the current Endpoint data.
        /// </summary>
        /// <param name="filter">The filter/prefix value provided by data consumer for retrieving the data.</param>
        /// <param name="cancellationToken">Token to track if the caller of the associated task has triggered a cancellation</param>
        /// <param name="applyDataFilter">
        /// If true a filter will be applied to the returned data; otherwise no filter will be applied to the query results.
        /// The default is true.
        /// </param>
        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = default, bool applyDataFilter = true)
        {
            // Null is rejected because the filter both carries and receives the consumer's cutoff.
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            // Make sure the data is available
            if (_data == null)
            {
                LogHelper.LogInfo($"No Endpoint telemetry data is available [Consumer={filter.DataConsumerId}]");
                // Null means nothing to send, both before the first collection and when the data
                // is not newer than the cutoff.
                return null;
            }

            if (applyDataFilter)
            {
                // Get the timestamp of the latest data
                DateTime dataTimestamp = _data.LocalTimeStamp.ToUniversalTime();
                // MinValue as the cutoff lets any data pass; this covers a null, blank or
                // unparseable Location.
                DateTime filterCutOffDate = DateTime.MinValue;
                if (filter.Location == null)
                {
                    LogHelper.LogTrace($"Collect all Endpoint telemetry data [Consumer={filter.DataConsumerId}]");       
                }
                else if (!String.IsNullOrWhiteSpace(filter.Location))
                {
                    try
                    {
                        filterCutOffDate = JsonConvert.DeserializeObject<System.DateTime>(filter.Location);
                        LogHelper.LogTrace($"Collecting Endpoint telemetry data after {filterCutOffDate.ToString(CultureInfo.InvariantCulture)} [Consumer={filter.DataConsumerId}]");
                    }
                    catch (Exception)
                    {
                        // A bad cutoff is logged but not fatal, so the consumer gets the full data
                        // again and is resynced.
                        LogHelper.LogError($"Failed to parse Endpoint telemetry data cutoff date ({filter.Location}) [Consumer={filter.DataConsumerId}]");
                    }
                }

                // Check if the latest data is newer than the filter data
                if (filterCutOffDate >= dataTimestamp)
                {
                    LogHelper.LogTrace($"Skipping Endpoint telemetry data since the timestamp ({dataTimestamp.ToString(CultureInfo.InvariantCulture)}) " +
                                          $" is less than the filter cutoff ({filterCutOffDate.ToString(CultureInfo.InvariantCulture)}) [Consumer={filter.DataConsumerId}]");
                    return null;
                }

                // Reset the timestamp to the most recent data
                filter.Location = JsonConvert.SerializeObject(dataTimestamp);
                LogHelper.LogInfo($"Transmitting Endpoint telemetry data from {dataTimestamp.ToString(CultureInfo.InvariantCulture)} to the consumed data source [Consumer={filter.DataConsumerId}]");
            }
            else
            {
                // An unfiltered request neither reads nor advances the consumer's cutoff.
                LogHelper.LogInfo($"Transmitting Endpoint telemetry data to the consumed data source [Consumer={filter.DataConsumerId}]");
            }

            // Return the Endpoint telemetry data
            return _data;
        }

        /// <summary>
        /// Send a notification that the data is available.
        /// </summary>
        public void NotifyDataAvailable()
        {
            NotifyDataAvailable("Endpoint telemetry data");
        }
    }
}
