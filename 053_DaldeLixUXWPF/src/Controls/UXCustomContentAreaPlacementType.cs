namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Identifies the placement type for UXCustomContentArea.
    /// </summary>
    public enum UXCustomContentAreaPlacementType
    {
        /// <summary>
        /// Determines that UXCustomContentArea must be placed in
        /// UXContentTaskView-DefaultForSection.
        /// </summary>
        DefaultForSection,

        /// <summary>
        /// Determines that UXCustomContentArea must be placed in
        /// UXContentTaskView-ColumnLeft.
        /// </summary>
        Left,

        /// <summary>
        /// Determines that UXCustomContentArea must be placed in
        /// UXContentTaskView-ColumnRight.
        /// </summary>
        Right
    }
}
