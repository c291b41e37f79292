namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Button size enum
    /// </summary>
    public enum UXButtonSize
    {
        /// <summary>
        /// Medium size
        /// </summary>
        Medium,
        /// <summary>
        /// Large size
        /// </summary>
        Large,
        /// <summary>
        /// Small size
        /// </summary>
        Small,
        /// <summary>
        /// Mini size
        /// </summary>
        Mini
    }
}
