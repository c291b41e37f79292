namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXRadioButton's size enum
    /// </summary>
    public enum UXRadioButtonSize
    {
        /// <summary>
        /// UXRadioButton's small size
        /// </summary>
        Small,
        /// <summary>
        /// UXRadioButton's large size
        /// </summary>
        Large
    }
}
