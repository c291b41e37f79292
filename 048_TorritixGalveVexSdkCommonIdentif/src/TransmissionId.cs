namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a bundle of commodities data for collection.
    /// </summary>
    public class TransmissionId : GuidIdentifier<TransmissionId>
    {
        /// <summary>
        /// Constructs a new TransmissionId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public TransmissionId(string value)
            : base(value)
        { }
    }
}
