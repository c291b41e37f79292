namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A GUID string used to represent a Datatype Subscription.
    /// </summary>
    public sealed class DatatypeSubscriptionId : GuidIdentifier<DatatypeSubscriptionId>
    {
        /// <summary>
        /// Constructs a new DatatypeSubscriptionId from an existing stringified guid.
        /// </summary>
        /// <param name="value">The string guid value.</param>
        public DatatypeSubscriptionId(string value)
            : base(value)
        { }
    }
}
