using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces
{
    /// <summary>
    /// Defines the algorithm that is used to calculate a security score.
    /// </summary>
    public interface ISecurityScoreAlgorithm
    {
        /// <summary>
        ///     Calculates the Security Score algorithm.
        /// </summary>
        /// <param name="policy">Policy with which to calculate the score.</param>
        /// <param name="measurements">Security measurements that serve as inputs to the algorithm.</param>
        /// <returns>The final calculated score; null if scoring is disabled.</returns>
        int? CalculateScore(ISecurityScorePolicy policy, ISecurityScoreMeasurements measurements);
    }
}
