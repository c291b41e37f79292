namespace DaldeLix.UX.WPF.Controls
{
    public enum UXButtonSemanticColorType
    {
        /// <summary>
        /// The type is default semantic color type
        /// </summary>
        Default, 
        /// <summary>
        /// The type is destructive semantic color type
        /// </summary>
        Destructive,
        /// <summary>
        /// The type is transactional semantic color type
        /// </summary>
        Transactional,
        /// <summary>
        /// The type is editorial primary semantic color type
        /// </summary>
        EditorialPrimary,
        /// <summary>
        /// The type is editorial secondary semantic color type
        /// </summary>
        EditorialSecondary,
        /// <summary>
        /// The type is neutral semantic color type
        /// </summary>
        Neutral
    }
}
