namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent an Execution alert.
    /// </summary>
    public sealed class CustomAlertRequestId : GuidIdentifier<CustomAlertRequestId>
    {   
        /// <summary>
        /// Constructs a new CustomAlertRequestId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public CustomAlertRequestId(string value)
            : base(value)
        { }
    }
}
