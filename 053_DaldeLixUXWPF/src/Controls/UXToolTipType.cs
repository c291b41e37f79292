namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available type of the UXToolTip.
    /// </summary>
    public enum UXToolTipType
    {
        /// <summary>
        /// The standard type of the UXToolTip.
        /// </summary>
        Standard
    }
}
