namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Telemetry data that implements <see cref="IEnumerable{T}"/>
    /// </summary>
    public class TelemetryDataEnumerable : IEnumerable<TelemetryData>, IDisposable
    {
        /// <summary>
        /// Gets the telemetry data
        /// </summary>
        private readonly IEnumerable<TelemetryData> _telemetryDataList = new List<TelemetryData>();

        /// <summary>
        /// The original data to enumerate
        /// </summary>
        private IEnumerable<object>? _originalData;

        /// <summary>
        /// The current enumerator in use
        /// </summary>
        private IEnumerator<TelemetryData>? _currentEnumerator;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryDataEnumerable"/> class.
        /// </summary>
        /// <param name="telemetryData">A list of <see cref="TelemetryData"/> instances</param>
        public TelemetryDataEnumerable(IEnumerable<TelemetryData> telemetryData)
        {
            // The list constructor replaces the default empty list; passing null here makes
            // GetEnumerator throw.
            _telemetryDataList = telemetryData;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryDataEnumerable"/> class.
        /// </summary>
        /// <param name="values">The data to enumerate</param>
        public TelemetryDataEnumerable(IEnumerable<object> values)
        {
            // The default empty list stays in place, so a null argument here still enumerates as
            // empty rather than throwing.
            _originalData = values;
        }

        /// <summary>
        /// Adds a list of values to the end of the current collection.
        /// </summary>
        /// <param name="values">values to add to the set</param>
        internal void AddRange(object[]? values)
        {
            if (values == null)
            {
                return;
            }

            // Concat chains lazily. The first batch is used as is, so later batches can be added
            // without copying the earlier ones.
            _originalData = _originalData == null ? values : _originalData.Concat(values);
            // An enumerator already handed out also receives the batch, so that a caller who is
            // stepping through sees it.
            _currentEnumerator?.AddRange(values);
        }

        /// <inheritdoc/>
        public IEnumerator<TelemetryData> GetEnumerator()
        {
            if (_originalData is not null)
            {
                // For raw data, every call returns the same enumerator, so all callers share one
                // position. List data gets a fresh enumerator on each call.
                return _currentEnumerator ?? (_currentEnumerator = new TelemetryDataEnumerator(_originalData));
            }

            if (_telemetryDataList is not null)
            {
                return new TelemetryDataEnumerator(_telemetryDataList.GetEnumerator());
            }

            throw new InvalidOperationException("No telemetry data specified");
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc/>
        [SuppressMessage("Usage", "CA1816:Dispose methods should call SuppressFinalize", Justification = "This is a Protected method. SuppressFinalize should be called by callers of this method.")]
        protected virtual void Dispose(bool shouldDispose)
        {
            if (!shouldDispose)
            {
                return;
            }

            // Clearing the shared enumerator means the next GetEnumerator builds a new one over
            // all raw data added so far.
            _currentEnumerator?.Dispose();
            _currentEnumerator = null;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
