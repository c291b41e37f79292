namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available type of the UXTabControl.
    /// </summary>
    public enum UXTabControlType
    {
        /// <summary>
        /// The Inline type of the UXTabControl.
        /// </summary>
        Inline, 

        /// <summary>
        /// The Contained type of the UXTabControl.
        /// </summary>
        Contained
    }
}
