namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXComboBox Control.
    /// </summary>
    public enum UXComboBoxType
    {
        /// <summary>
        /// Default type.
        /// </summary>
        Default
    }
}
