namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for the UXProgressBar.
    /// </summary>
    public enum UXProgressBarType
    {
        /// <summary>
        /// The default color type.
        /// </summary>
        Default
    }
}
