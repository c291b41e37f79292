using System;
using Newtonsoft.Json;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Client App.
    /// </summary>
    public sealed class ClientAppId : GuidIdentifier<ClientAppId>
    {
        /// <summary>
        /// Constructs a new ClientAppId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public ClientAppId(string value)
            : base(value)
        { }

        /// <summary>
        /// Constructs a new ClientAppId from an existing Guid.
        /// </summary>
        /// <param name="value">The Guid value.</param>
        [JsonConstructor]
        public ClientAppId(Guid value) 
            : this(value.ToString())
        { }
    }
}
