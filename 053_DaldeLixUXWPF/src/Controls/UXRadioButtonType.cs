namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXRadioButton's type enum
    /// </summary>
    public enum UXRadioButtonType
    {
        /// <summary>
        /// UXRadioButton's standard type
        /// </summary>
        Standard
    }
}
