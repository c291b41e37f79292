namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Identifies the section to which UXCustomContentArea must be bound.
    /// </summary>
    public enum UXCustomContentAreaSectionType
    {
        /// <summary>
        /// Determines UXCustomContentArea must be bound to  UXCustomContentControl - Section
        /// </summary>
        Left,

        /// <summary>
        /// Determines UXCustomContentArea must be bound to  UXCustomContentControl - Task
        /// </summary>
        Center,

        /// <summary>
        /// Determines UXCustomContentArea must be bound to  UXCustomContentControl - Mini Widget
        /// </summary>
        Right,
    }
}
