using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a set of bundle of commodities data for collection.
    /// </summary>
    public sealed class AggregateTransmissionId : TransmissionId
    {
        /// <summary>
        /// Constructs a new AggregateTransmissionId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        /// <param name="transmissionDataIds">The list of TransmissionData guid ids.</param>
        [JsonConstructor]
        private AggregateTransmissionId(string value, IEnumerable<TransmissionId> transmissionDataIds)
            : base(value)
        {
            // An aggregate must name at least one transmission; null or an empty sequence throws
            // before anything is stored.
            if (transmissionDataIds == null || !transmissionDataIds.Any())
                throw new ArgumentException("Must contain at least one TransmissionData id.", nameof(transmissionDataIds));
            // Duplicates are removed using TransmissionId equality, so ids holding the same Guid
            // count once; for example three ids with two equal leave a list of two.
            TransmissionDataIds = transmissionDataIds.Distinct().ToList();
        }

        /// <summary>
        /// Generates a new Transmission instance using the specified group id.
        /// </summary>
        /// <param name="transmissionDataIds">The list of TransmissionData guid ids.</param>
        /// <returns>The new Transmission instance.</returns>
        public static AggregateTransmissionId New(IEnumerable<TransmissionId> transmissionDataIds)
        {
            // The null-conditional passes null on to the constructor, which then throws
            // ArgumentException rather than a NullReferenceException here.
            return new AggregateTransmissionId(Guid.NewGuid().ToString(), transmissionDataIds?.Distinct().ToList());
        }

        /// <summary>
        /// The list of TransmissionData ids that were included.
        /// </summary>
        public IReadOnlyList<TransmissionId> TransmissionDataIds { get; } = new List<TransmissionId>();
    }
}
