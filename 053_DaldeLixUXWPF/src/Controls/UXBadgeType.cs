namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Badge type enum
    /// </summary>
    public enum UXBadgeType
    {
        /// <summary>
        /// Large Type
        /// </summary>
        Large,
        /// <summary>
        /// Medium Type
        /// </summary>
        Medium,
        /// <summary>
        /// Small Type
        /// </summary>
        Small,
        /// <summary>
        /// Mini Type
        /// </summary>
        Mini,
        /// <summary>
        /// Dot Type
        /// </summary>
        Dot,
        /// <summary>
        /// Microdot Type
        /// </summary>
        Microdot
    }
}
