namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for buttons of the UXWindowHeader Control.
    /// </summary>
    internal enum UXWindowHeaderButtonType
    {
        /// <summary>
        /// The custom type.
        /// </summary>
        Custom,
        /// <summary>
        /// Blue link type.
        /// </summary>
        Blue,
        /// <summary>
        /// Light link type.
        /// </summary>
        Light
    }
}
