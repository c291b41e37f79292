namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// UXCheckBox's size enum
    /// </summary>
    public enum UXCheckBoxSize
    {
        /// <summary>
        /// UXCheckBox's small size
        /// </summary>
        Small,
        /// <summary>
        /// UXCheckBox's large size
        /// </summary>
        Large
    }
}
