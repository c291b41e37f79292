namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available semantic color types for UXComboBox Control.
    /// </summary>
    public enum UXComboBoxButtonSemanticColorType
    {
        /// <summary>
        /// Default semantic color type.
        /// </summary>
        Default
    }
}
