namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent an Analysis.
    /// </summary>
    public sealed class AnalysisId : GuidIdentifier<AnalysisId> 
    {
        /// <summary>
        /// Constructs a new AnalysisId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public AnalysisId(string value)
            : base(value)
        { }
    }
}
