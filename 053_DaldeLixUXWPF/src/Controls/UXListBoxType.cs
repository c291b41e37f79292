namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXListBox Control.
    /// </summary>
    internal enum UXListBoxType
    {
        /// <summary>
        /// Standard type.
        /// </summary>
        Standard,

        /// <summary>
        /// Alternating rows type.
        /// </summary>
        AlternatingRows,

        /// <summary>
        /// No border type.
        /// </summary>
        NoBorder
    }
}
