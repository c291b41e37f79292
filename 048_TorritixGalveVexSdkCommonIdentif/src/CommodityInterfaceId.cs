namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Commodity Interface instance.
    /// </summary>
    public sealed class CommodityInterfaceId : GuidIdentifier<CommodityInterfaceId>
    {
        /// <summary>
        /// Constructs a new CommodityInterfaceId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public CommodityInterfaceId(string value)
             : base(value)
        { }
    }
}
