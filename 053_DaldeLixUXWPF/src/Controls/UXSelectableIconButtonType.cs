namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXSelectableIconButton Control.
    /// </summary>
    public enum UXSelectableIconButtonType
    {
        /// <summary>
        /// Default type.
        /// </summary>
        Default
    }
}
