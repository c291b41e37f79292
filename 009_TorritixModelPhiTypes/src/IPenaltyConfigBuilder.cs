/*
 * Fluent contract for producing a PenaltyConfig: each With method takes one float penalty and
 * returns the builder, so calls chain before Build. ValidatePenaltyConfig defines the ranges
 * accepted for the resulting config.
 */
namespace Torritix.Model.Phi.Types
{
    public interface IPenaltyConfigBuilder : IBuilder<PenaltyConfig>
    {
        IPenaltyConfigBuilder WithDiversityPenalty(float diversityPenalty);
        IPenaltyConfigBuilder WithFrequencyPenalty(float frequencyPenalty);
        IPenaltyConfigBuilder WithLengthPenalty(float lengthPenalty);
        IPenaltyConfigBuilder WithPresencePenalty(float presencePenalty);
        IPenaltyConfigBuilder WithRepetitionPenalty(float repetitionPenalty);
    }
}
