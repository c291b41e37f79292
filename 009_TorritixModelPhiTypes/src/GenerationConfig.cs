using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Represents the configuration settings for generation of a response using the Phi model.
    /// This class encapsulates both sampling and penalty configurations, providing a comprehensive set of options
    /// for controlling the behavior of the model during response generation.
    /// </summary>
    public record GenerationConfig
    {
        /// <summary>
        /// Gets the sampling configuration settings, which control the randomness and diversity of the model's output.
        /// This property is used to specify parameters that influence how the model samples from its probability distribution.
        /// </summary>
        public SamplingConfig SamplingConfig { get; private init; }

        /// <summary>
        /// Gets the penalty configuration settings, which define how the model penalizes certain behaviors during generation.
        /// This property is used to specify penalties that affect the model's output based on factors such as diversity and repetition.
        /// </summary>
        public PenaltyConfig PenaltyConfig { get; private init; }

        /// <summary>
        /// Compares the nested configs by value and, unlike default record equality, ignores the
        /// runtime type, so a derived instance with equal settings equals a base one.
        /// </summary>
        public virtual bool Equals(GenerationConfig? other) => other is not null
            && object.Equals(PenaltyConfig, other.PenaltyConfig)
            && object.Equals(SamplingConfig, other.SamplingConfig);

        /// <summary>
        /// Combines the same two members Equals compares, so equal configs share a hash code.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(SamplingConfig, PenaltyConfig);

        [JsonConstructor()]
        private protected GenerationConfig(SamplingConfig samplingConfig, PenaltyConfig penaltyConfig)
        {
            SamplingConfig = samplingConfig;
            PenaltyConfig = penaltyConfig;
        }

        /// <summary>
        /// Creates a new instance of <see cref="IGenerationConfigBuilder"/> for constructing a <see cref="GenerationConfig"/> object.
        /// This method provides a fluent interface for configuring generation settings, such as sampling and penalty configurations.
        /// </summary>
        /// <returns>A new instance of <see cref="IGenerationConfigBuilder"/> for building a <see cref="GenerationConfig"/> object.</returns>
        public static IGenerationConfigBuilder Builder() => new ConfigBuilder();

        private class ConfigBuilder : IGenerationConfigBuilder
        {
            /// <summary>
            /// Each sub-builder lives as long as this builder, so repeated WithSamplingConfig or
            /// WithPenaltyConfig calls add to the same state and later values overwrite earlier
            /// ones.
            /// </summary>
            private readonly ISamplingConfigBuilder _samplingConfigBuilder = SamplingConfig.Builder();
            private readonly IPenaltyConfigBuilder _penaltyConfigBuilder = PenaltyConfig.Builder();

            /// <summary>
            /// Build can be repeated; each call makes a new record from the current state, and
            /// unconfigured penalties come out null.
            /// </summary>
            public GenerationConfig Build()
            {
                var samplingConfig = _samplingConfigBuilder.Build();
                var penaltyConfig = _penaltyConfigBuilder.Build();
                return new(samplingConfig, penaltyConfig);
            }

            public IGenerationConfigBuilder WithPenaltyConfig(Action<IPenaltyConfigBuilder> configure)
            {
                // The action runs at once against the shared builder; a null action throws
                // NullReferenceException.
                configure(_penaltyConfigBuilder);
                return this;
            }

            public IGenerationConfigBuilder WithSamplingConfig(Action<ISamplingConfigBuilder> configure)
            {
                configure(_samplingConfigBuilder);
                return this;
            }
        }
    }
}
