namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXWindowHeader Control.
    /// </summary>
    internal enum UXWindowHeaderType
    {
        /// <summary>
        /// Blue type.
        /// </summary>
        Blue,
        /// <summary>
        /// Light type.
        /// </summary>
        Light
    }
}
