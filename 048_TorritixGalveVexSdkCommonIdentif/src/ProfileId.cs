namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// A UUID string used to represent a commodity base profile id.
    /// </summary>
    public sealed class ProfileId : GuidIdentifier<ProfileId>
    {
        /// <summary>
        /// Constructs a new ProfileId from an existing string.
        /// </summary>
        /// <param name="value">The string uuid value.</param>
        public ProfileId(string value)
            : base(value)
        { }
    }
}
