/*
 * Typed Guid identifier built on GuidIdentifier.
 */
namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// Equals against an identifier of another type returns false.
    /// </summary>
    public sealed class DatatypeStateChangeRequestId : GuidIdentifier<DatatypeStateChangeRequestId>
    {
        /// <summary>
        /// GuidIdentifier.New() calls this string constructor through reflection.
        /// </summary>
        public DatatypeStateChangeRequestId(string value)
            : base(value)
        { }
    }
}
