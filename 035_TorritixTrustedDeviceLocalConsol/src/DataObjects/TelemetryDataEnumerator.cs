/*
 * Enumerates telemetry records from one of two sources: an existing TelemetryData enumerator, or
 * raw objects that are converted on the first MoveNext. Converted objects become TelemetryData
 * with a running Index, and a Value that is the string itself or the object's JSON serialization.
 * MoveNext first calls ReadTelemetryData to build the inner enumerator lazily, then copies that
 * enumerator's item into Current. AddRange can append raw objects while enumeration is under way.
 * Once data has been converted, the inner enumerator is swapped for one that finishes the old
 * items before yielding the new ones.
 */
namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Log data enumerator
    /// </summary>
    public class TelemetryDataEnumerator : IEnumerator<TelemetryData>
    {
        /// <summary>
        /// Inner enumerator that MoveNext advances; null until ReadTelemetryData builds it, and
        /// again after Dispose.
        /// </summary>
        private IEnumerator<TelemetryData>? _telemetryDataEnumerator;
        /// <summary>
        /// Converted records, kept so the inner enumerator can be rebuilt without converting again.
        /// </summary>
        private IEnumerable<TelemetryData>? _currentLogEnum;
        /// <summary>
        /// Raw objects awaiting conversion; AddRange concatenates onto it.
        /// </summary>
        private IEnumerable<object>? _originalData;

        internal TelemetryDataEnumerator(IEnumerator<TelemetryData> telemetryData)
        {
            _telemetryDataEnumerator = telemetryData;
        }

        internal TelemetryDataEnumerator(IEnumerable<object> telemetryData)
        {
            _originalData = telemetryData;
        }

        internal void AddRange(object[]?  values)
        {
            if (values == null)
            {
                return;
            }

            // If no conversion has happened yet, only the raw data grows and the first read picks
            // up the new values.
            _originalData = _originalData is null ? values : _originalData.Concat(values);

            if (_currentLogEnum is not null)
            {
                // The Index counter restarts per conversion: a first batch of three gets Index 0,
                // 1, 2 and an appended batch of two gets 0, 1.
                var newEnumerable = ConvertTelemetryData(values);
                if (newEnumerable is not null)
                {
                    _currentLogEnum = _currentLogEnum.Concat(newEnumerable);
                    if (_telemetryDataEnumerator is not null)
                    {
                        // Wraps the current position so the remaining old items are yielded before
                        // the new ones.
                        _telemetryDataEnumerator = ContinueWith(_telemetryDataEnumerator, newEnumerable).GetEnumerator();
                    }
                }
            }

            // Advances Current by one item, building the inner enumerator first if none exists.
            this.MoveNext();
        }

        /// <inheritdoc/>
        public TelemetryData? Current { get; private set; }

        /// <inheritdoc/>
        object? IEnumerator.Current => Current;

        /// <inheritdoc/>
        [SuppressMessage("Usage", "CA1816:Dispose methods should call SuppressFinalize", Justification = "This is a Protected method. SuppressFinalize should be called by callers of this method.")]
        protected virtual void Dispose(bool shouldDispose)
        {
            if (shouldDispose && _telemetryDataEnumerator is not null)
            {
                _telemetryDataEnumerator.Dispose();
                // Cleared so a later MoveNext rebuilds it from _currentLogEnum, starting again at
                // that sequence's first record.
                _telemetryDataEnumerator = null;
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc/>
        public bool MoveNext()
        {
            // ReadTelemetryData returns true only when the inner enumerator exists, which is what
            // the null-forgiving operator relies on.
            if (this.ReadTelemetryData() && _telemetryDataEnumerator!.MoveNext())
            {
                Current = _telemetryDataEnumerator.Current;
                return true;
            }

            return false;
        }

        /// <inheritdoc/>
        public void Reset()
        {
            _telemetryDataEnumerator?.Reset();
        }

        private bool ReadTelemetryData()
        {
            if (_telemetryDataEnumerator == null)
            {
                try
                {
                    // The ??= means conversion runs once; later rebuilds reuse the stored records.
                    _currentLogEnum ??= ConvertTelemetryData(_originalData);

                    if (_currentLogEnum is null)
                    {
                        Current = null;
                    }
                    else
                    {
                        _telemetryDataEnumerator = _currentLogEnum.GetEnumerator();
                    }
                }
                catch (StackOverflowException)
                {
                    // Rethrown so the general catch below does not handle it.
                    throw;
                }
                catch (Exception)
                {
                    // On failure the converted sequence is dropped, and disposed if it can be, so
                    // the next call converts afresh; MoveNext then returns false.
                    if (_currentLogEnum != null)
                    {
                        if (_currentLogEnum is IDisposable d)
                        {
                            d.Dispose();
                        }

                        _currentLogEnum = null;
                    }

                    return false;
                }
            }

            return _telemetryDataEnumerator != null;
        }

        private static IEnumerable<TelemetryData> ContinueWith(IEnumerator<TelemetryData> rest, IEnumerable<TelemetryData> more)
        {
            // Drains what is left of the old enumerator before yielding the appended records,
            // producing items lazily as the caller advances.
            while (rest.MoveNext())
            {
                yield return rest.Current;
            }

            foreach (var item in more)
            {
                yield return item;
            }
        }

        private static IEnumerable<TelemetryData>? ConvertTelemetryData(IEnumerable<object>? data)
        {
            if (data is null)
            {
                // Missing data yields an empty list rather than null.
                return new List<TelemetryData>();
            }

            var list = new List<TelemetryData>();
            // Errors raised during conversion are swallowed and the list is still returned.
            try
            {
                var index = 0;
                // Strings are kept as they are; any other object, null included, goes through
                // JsonConvert.SerializeObject.
                list.AddRange(data.Select(
                    item =>
                        new TelemetryData()
                        {
                            Index = index++,
                            Value = item is string ? item.ToString() : JsonConvert.SerializeObject(item),
                        }));
            }
            catch (Exception)
            {
            }

            return list;
        }
    }
}
