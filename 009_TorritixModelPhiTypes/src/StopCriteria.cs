namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Describes the generation stop criteria to be used for a given generation
    /// </summary>
    public enum StopCriteria
    {
        /// <summary>
        /// Generation stops as soon as num_beams complete candidates are obtained.
        /// </summary>
        Early,
        /// <summary>
        /// As soon as num_beams complete candidates are found stop generation. However, if a complete candidate is unlikely to be better than ones already.
        /// </summary>
        Heuristic,
        /// <summary>
        /// Match the mindset of the model implementation.
        /// </summary>
        Never
    }
}
