using System;
using Newtonsoft.Json;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Bundle.
    /// </summary>
    public sealed class BundleId : GuidIdentifier<BundleId>
    {
        /// <summary>
        /// Constructs a new BundleId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public BundleId(string value)
            : base(value)
        { }

        /// <summary>
        /// Constructs a new BundleId from an existing Guid.
        /// </summary>
        /// <param name="value">The Guid value.</param>
        [JsonConstructor]
        public BundleId(Guid value)
            : this(value.ToString())
        { }
    }
}
