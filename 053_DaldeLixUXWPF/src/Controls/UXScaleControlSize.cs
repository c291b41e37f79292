namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the UXScaleControl's size.
    /// </summary>
    public enum UXScaleControlSize
    {
        /// <summary>
        /// The large size of the UXScaleControl.
        /// </summary>
        Large
    }
}
