/*
 * Typed Guid identifier built on GuidIdentifier.
 */
namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    public sealed class CommodityEventSubscriptionId : GuidIdentifier<CommodityEventSubscriptionId>
    {
        /// <summary>
        /// Unparsable text throws FormatException; an empty Guid throws ArgumentException.
        /// </summary>
        public CommodityEventSubscriptionId(string value)
            : base(value)
        { }
    }
}
