namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Identifies the spacing type for UXCustomContentArea.
    /// </summary>
    public enum UXCustomContentAreaSpacingType
    {
        /// <summary>
        /// Determines the Loaded event uses a default value of 0, 12, 0, 0 if UXContentTaskView-DefaultForSection, 
        /// otherwise determines the Loaded event uses a default value of 0, 0, 12, 0
        /// </summary>
        Default,

        /// <summary>
        /// Determines the Loaded event uses a default value of 0, 0, 0, 0 as the Spacing
        /// </summary>
        None,

        /// <summary>
        /// Determines the Loaded event uses a custom value. You must set up the order of Spacing,e.g. Left, Top, Right, and Bottom.
        /// </summary>
        Custom
    }
}
