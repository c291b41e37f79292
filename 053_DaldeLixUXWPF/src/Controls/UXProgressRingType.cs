namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the UXProgressRing type
    /// </summary>
    public enum UXProgressRingType
    {
        /// <summary>
        /// Default type
        /// </summary>
        Default,

        /// <summary>
        /// Information type
        /// </summary>
        Information = Default,

        /// <summary>
        /// Success type
        /// </summary>
        Success,

        /// <summary>
        /// Warning type
        /// </summary>
        Warning,

        /// <summary>
        /// Danger
        /// </summary>
        Danger
    }
}
