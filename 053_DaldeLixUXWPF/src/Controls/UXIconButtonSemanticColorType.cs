namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available semantic color types for UX Icon Button Control.
    /// </summary>
    public enum UXIconButtonSemanticColorType
    {
        /// <summary>
        /// Default semantic color type.
        /// </summary>
        Default,

        /// <summary>
        /// Represents the Destructive semantic color.
        /// </summary>
        Destructive,

        /// <summary>
        /// Represents the Transactional semantic color.
        /// </summary>
        Transactional,

        /// <summary>
        /// Represents the EditorialPrimary semantic color.
        /// </summary>
        EditorialPrimary,

        /// <summary>
        /// Represents the EditorialSecondary semantic color.
        /// </summary>
        EditorialSecondary,

        /// <summary>
        /// Represents the Neutral semantic color.
        /// </summary>
        Neutral,

        /// <summary>
        /// Represents the Emphasis semantic color.
        /// </summary>
        Emphasis,

        /// <summary>
        /// Represents the Connected semantic color.
        /// </summary>
        Connected
    }
}
