namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a Analytics request.
    /// </summary>
    public sealed class AnalyticsRequestId : GuidIdentifier<AnalyticsRequestId>
    {   
        /// <summary>
        /// Constructs a new AnalyticsRequestId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public AnalyticsRequestId(string value)
            : base(value)
        { }
    }
}
