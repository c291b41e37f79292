namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Badge semantic color type enum
    /// </summary>
    public enum UXBadgeSemanticColorType
    {
        /// <summary>
        /// Informative
        /// </summary>
        Informative,
        /// <summary>
        /// Brand
        /// </summary>
        Brand,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// Success
        /// </summary>
        Success,
        /// <summary>
        /// Error
        /// </summary>
        Error,
        /// <summary>
        /// Gray
        /// </summary>
        Gray
    }
}
