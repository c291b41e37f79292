namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available style types for UXIcon Control.
    /// </summary>
    public enum UXIconStyleType
    {
        /// <summary>
        /// The default style type
        /// </summary>
        Default,

        /// <summary>
        /// The fill style type
        /// </summary>
        Fill
    }
}
