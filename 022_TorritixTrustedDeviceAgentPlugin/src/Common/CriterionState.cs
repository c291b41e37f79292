namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Common
{
    /// <summary>
    /// Enum class for criterion states
    /// </summary>
    public enum CriterionState
    {
        /// <summary>
        /// Unset criterion means this Criterion have not been set
        /// </summary>
        Unset = 0,
        /// <summary>
        /// Set Criterion means that this Criterion has been set and not reset
        /// </summary>
        Set
    }
}
