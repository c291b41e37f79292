namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the type of icons displayed within UXFrame.
    /// </summary>
    public enum UXFrameIconType
    {
        /// <summary>
        /// The type for the "None" icon
        /// </summary>
        None,

        /// <summary>
        /// The type for the "Information" icon
        /// </summary>
        Information,

        /// <summary>
        /// The type for the "Question" icon
        /// </summary>
        Question,

        /// <summary>
        /// The type for the "Custom" icon
        /// </summary>
        Custom
    }
}
