namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXSeparator.
    /// </summary>
    internal enum UXSeparatorType
    {
        /// <summary>
        /// Light type.
        /// </summary>
        Light,

        /// <summary>
        /// Dark type.
        /// </summary>
        Dark,

        /// <summary>
        /// Extra light type.
        /// </summary>
        ExtraLight
    }
}
