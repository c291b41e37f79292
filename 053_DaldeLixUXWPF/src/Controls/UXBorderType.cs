namespace DaldeLix.UX.WPF.Controls
{
    public enum UXBorderType
    {
        /// <summary>
        /// Default border type
        /// </summary>
        Default,
        /// <summary>
        /// Primary Border Type
        /// </summary>
        Primary,
        /// <summary>
        /// Secondary Border Type
        /// </summary>
        Secondary,
        /// <summary>
        /// Tertiary Border Type
        /// </summary>
        Tertiary
    }
}
