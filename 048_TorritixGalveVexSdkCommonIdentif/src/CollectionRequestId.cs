namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Collection request.
    /// </summary>
    public sealed class CollectionRequestId : GuidIdentifier<CollectionRequestId>
    {
        /// <summary>
        /// Constructs a new CollectionRequestId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public CollectionRequestId(string value)
             : base(value)
        { }
    }
}
