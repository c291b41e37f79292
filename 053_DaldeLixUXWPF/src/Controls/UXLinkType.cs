namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents available link type.
    /// </summary>
    public enum UXLinkType
    {
        /// <summary>
        /// Hyperlink
        /// </summary>
        InLine,

        /// <summary>
        /// Standalone link with no style
        /// </summary>
        Standalone
    }
}
