namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a SecureFile.
    /// </summary>
    public sealed class SecureFileId : GuidIdentifier<SecureFileId>
    {
        /// <summary>
        /// Constructs a new SecureFileId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public SecureFileId(string value)
             : base(value)
        { }
    }
}
