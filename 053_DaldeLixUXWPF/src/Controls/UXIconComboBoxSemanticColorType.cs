namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available semantic color types for UXIconComboBox Control.
    /// </summary>
    public enum UXIconComboBoxSemanticColorType
    {
        /// <summary>
        /// Default semantic color type.
        /// </summary>
        Default
    }
}
