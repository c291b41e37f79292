namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXTextBlock Control.
    /// </summary>
    public enum UXTextBlockSemanticColorType
    {
        /// <summary>
        /// Default type.
        /// </summary>
        Default,

        /// <summary>
        /// Destructive type.
        /// </summary>
        Destructive,

        /// <summary>
        /// Light type.
        /// </summary>
        Light,

        /// <summary>
        /// Medium type.
        /// </summary>
        Medium,

        /// <summary>
        /// Connected type.
        /// </summary>
        Connected,

        /// <summary>
        /// DefaultHeader type.
        /// </summary>
        DefaultHeader,

        /// <summary>
        /// DefaultBody type.
        /// </summary>
        DefaultBody
    }
}
