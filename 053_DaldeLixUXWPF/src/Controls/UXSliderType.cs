namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the UXSlider's type.
    /// </summary>
    public enum UXSliderType
    {
        /// <summary>
        /// The default type of the UXSlider.
        /// </summary>
        Standard
    }
}
