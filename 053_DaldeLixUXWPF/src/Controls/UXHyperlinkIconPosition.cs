namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the UXHyperlink's icon position.
    /// </summary>
    public enum UXHyperlinkIconPosition
    {
        /// <summary>
        /// UXHyperlink's icon in the left.
        /// </summary>
        IconLeft,

        /// <summary>
        /// UXHyperlink's icon in the right.
        /// </summary>
        IconRight,

        /// <summary>
        /// UXHyperlink's doesn't has icon.
        /// </summary>
        None
    }
}
