namespace Torritix.TrustedDevice.Agent.Plugin.DataAggregator
{
    using DaldeLix.Helper;
    using DaldeLix.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Interfaces;
    using System;

    /// <summary>
    /// Data filter instance.
    /// </summary>
    internal class DataFilter : IDataFilter
    {
        /// <summary>
        ///  Agent instance.
        /// </summary>
        private readonly IAgent _agent;

        /// <summary>
        /// Client Logging Instance.
        /// </summary>
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Gets the cached data filter key.
        /// </summary>
        private string Key
        {
            get
            {
                // Guid's default "D" format gives 36 characters each, so the key is always 110
                // characters, e.g. "aaaaaaaa-...-cccccccc"; changing this format orphans every
                // stored filter.
                return $"{this.DataConsumerId}-{this.DataProviderId}-{this.DataSourceId}";
            }
        }

        /// <summary>
        /// Gets the data consumer ID.
        /// </summary>
        public Guid DataConsumerId { get; }

        /// <summary>
        /// Gets the data provider ID.
        /// </summary>
        public Guid DataProviderId { get; }

        /// <summary>
        /// Gets the data source ID.
        /// </summary>
        public Guid DataSourceId { get; }

        /// <summary>
        /// Gets or sets the data filter URL.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Constructor: Instantiate a new data filter.
        /// </summary>
        /// <param name="agent">Agent instance.</param>
        /// <param name="logHelper">Client Logging Instance.</param>
        /// <param name="consumerId">Data consumer ID.</param>
        /// <param name="providerId">Data provider ID.</param>
        /// <param name="sourceId">Data source ID.</param>
        public DataFilter(IAgent agent, ILogHelper logHelper, Guid consumerId, Guid providerId, Guid sourceId)
        {
            // The IDs are Guid values and cannot be null, so only the two references are checked;
            // Guid.Empty is accepted.
            ValidationUtils.ThrowIfArgumentNull(agent, "agent");
            ValidationUtils.ThrowIfArgumentNull(logHelper, "logHelper");
            this._agent = agent;
            this._logHelper = logHelper;

            this.DataConsumerId = consumerId;
            this.DataProviderId = providerId;
            this.DataSourceId = sourceId;
        }

        /// <summary>
        /// Loads the data filter location from the target agent.
        /// </summary>
        public void Load()
        {
            try
            {
                // Load and Save must use the same key, or values
                // written by one cannot be read by the other.
                this.Location = (string)this._agent.SecureDataLoad(typeof(string), this.Key);
                this._logHelper.LogDebug($"Loaded data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]");
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so Location keeps whatever value it had
                // before the call; callers cannot tell a failed load from a successful one.
                this._logHelper.LogException($"Exception loading data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]", e);
            }
        }

        /// <summary>
        /// Stores data for a specified filter to the target agent.
        /// </summary>
        /// <returns>Whether or not the filter was saved.</returns>
        public bool Save()
        {
            // A null, empty or whitespace location is never written, so an earlier stored value
            // stays in place; this counts as success, not failure.
            if (string.IsNullOrWhiteSpace(this.Location))
            {
                this._logHelper.LogTrace($"Skipping save on empty data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]");
                return true;
            }

            try
            {
                bool saveResult = this._agent.SecureDataSave(this.Location, this.Key);
                if (!saveResult)
                {
                    this._logHelper.LogError($"Failed to save data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]");
                }
                else
                {
                    this._logHelper.LogDebug($"Saved data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]");
                }
                // False here means the agent refused the save without throwing; the error is
                // already logged.
                return saveResult;
            }
            catch (Exception e)
            {
                this._logHelper.LogException($"Exception saving data filter [Consumer={this.DataConsumerId}, Provider={this.DataProviderId}, Source={this.DataSourceId}]", e);
            }

            // Reached only when the agent throws; the exception is logged, not rethrown.
            return false;
        }
    }
}
