namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Collection.
    /// </summary>
    public sealed class CollectionId : GuidIdentifier<CollectionId>
    {
        /// <summary>
        /// Constructs a new CollectionId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public CollectionId(string value)
             : base(value)
        { }
    }
}
