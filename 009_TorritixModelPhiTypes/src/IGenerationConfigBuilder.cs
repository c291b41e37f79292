/*
 * Builds a GenerationConfig through callbacks that each receive a sampling or penalty builder to
 * configure; both methods return the builder so calls chain.
 */
using System;

namespace Torritix.Model.Phi.Types
{
    public interface IGenerationConfigBuilder : IBuilder<GenerationConfig>
    {
        IGenerationConfigBuilder WithSamplingConfig(Action<ISamplingConfigBuilder> configure);
        IGenerationConfigBuilder WithPenaltyConfig(Action<IPenaltyConfigBuilder> configure);
    }
}
