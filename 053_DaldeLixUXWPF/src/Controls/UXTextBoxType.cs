namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the types of UXTextBox.
    /// </summary>
    public enum UXTextBoxType
    {
        /// <summary>
        /// The standard type of the UXTextBox.
        /// </summary>
        Standard
    }
}
