namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent an Alert.
    /// </summary>
    public sealed class AlertId : GuidIdentifier<AlertId>
    {
        /// <summary>
        /// Constructs a new AlertId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public AlertId(string value)
            : base(value)
        { }
    }
}
