using System;
using Newtonsoft.Json;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A GUID string used to represent a Datatype.
    /// </summary>
    public sealed class DatatypeId : GuidIdentifier<DatatypeId>
    {
        /// <summary>
        /// Constructs a new DatatypeId from an existing string.
        /// </summary>
        /// <param name="value">The string guid value.</param>
        public DatatypeId(string value)
            : base(value)
        { }

        /// <summary>
        /// Constructs a new DatatypeId from an existing Guid.
        /// </summary>
        /// <param name="value">The Guid value.</param>
        [JsonConstructor]
        public DatatypeId(Guid value) 
            : this(value.ToString())
        { }

        /// <summary>
        /// Hides the protected base property to expose the Guid publicly; the base property stays
        /// the one marked for JSON.
        /// </summary>
        public Guid Value
        {
            get { 
                // base is required here, as plain Value would call this getter again and recurse
                // forever.
                return base.Value; 
            }
        }
    }
}
