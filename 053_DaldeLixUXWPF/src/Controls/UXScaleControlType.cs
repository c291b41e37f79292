namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the UXScaleControl's type.
    /// </summary>
    public enum UXScaleControlType
    {
        /// <summary>
        /// The standard type of the UXScaleControl.
        /// </summary>
        Standard
    }
}
