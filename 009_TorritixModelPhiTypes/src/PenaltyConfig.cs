using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Represents the penalty configuration settings used during generation of a response using the Phi AI model.
    /// This class contains properties that specify the penalties applied to various aspects of the generated text,
    /// such as diversity, frequency, length, presence, and repetition. These penalties influence the model's behavior
    /// and help shape the output to meet specific requirements or constraints.
    /// </summary>
    public record PenaltyConfig
    {
        /// <summary>
        /// Gets the diversity penalty for the model.
        /// This property influences the randomness and variety of the model's responses by adjusting the penalty applied.
        /// Higher values increase the likelihood of diverse outputs.
        /// </summary>
        public float? DiversityPenalty { get; private init; }

        /// <summary>
        /// Gets the frequency penalty for the model.
        /// This property influences the likelihood of repeating tokens in the generated text.
        /// Higher values decrease the likelihood of repetition, promoting more varied language usage.
        /// </summary>
        public float? FrequencyPenalty { get; private init; }

        /// <summary>
        /// Gets the length penalty for the model.
        /// This property influences the model's tendency to generate longer or shorter responses.
        /// Positive values encourage longer responses, while negative values encourage brevity.
        /// </summary>
        public float? LengthPenalty { get; private init; }

        /// <summary>
        /// Gets the presence penalty for the model.
        /// This property influences the likelihood of a token being included in the generated text.
        /// Higher values discourage the inclusion of tokens that have not appeared in the text yet.
        /// </summary>
        public float? PresencePenalty { get; private init; }

        /// <summary>
        /// Gets the repetition penalty for the model.
        /// This property influences the likelihood of reusing previously generated tokens in the response.
        /// Higher values decrease the likelihood of repetition, promoting more diverse outputs.
        /// </summary>
        public float? RepetitionPenalty { get; private init; }

        /// <summary>
        /// Value equality over the five penalties; unlike default record equality it ignores the
        /// runtime type, so derived instances with the same values compare equal.
        /// </summary>
        public virtual bool Equals(PenaltyConfig? other)
        {
            if (other is null)
            {
                return false;
            }
            // This is also the only way a config holding NaN equals anything: NaN == NaN is false,
            // so an identical copy with a NaN penalty compares unequal.
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Lifted comparison on float?: two nulls are equal and null against any value is
            // unequal, so an unset penalty differs from one set to 0.
            return other.DiversityPenalty == DiversityPenalty &&
                other.FrequencyPenalty == FrequencyPenalty &&
                other.LengthPenalty == LengthPenalty &&
                other.PresencePenalty == PresencePenalty &&
                other.RepetitionPenalty == RepetitionPenalty;
        }

        /// <summary>
        /// Hashes the same five members Equals compares, so equal configs share a hash code.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(
            DiversityPenalty,
            FrequencyPenalty,
            LengthPenalty,
            PresencePenalty,
            RepetitionPenalty);

        /// <summary>
        /// Returns a new instance of <see cref="IPenaltyConfigBuilder"/> for building a <see cref="PenaltyConfig"/> object.
        /// This method provides a fluent interface for configuring various penalty settings used during response generation,
        /// such as diversity, frequency, length, presence, and repetition penalties.
        /// </summary>
        /// <returns>A new instance of <see cref="IPenaltyConfigBuilder"/> for building a <see cref="PenaltyConfig"/> object.</returns>
        public static IPenaltyConfigBuilder Builder() => new ConfigBuilder();

        /// <summary>
        /// Null means the penalty was never set; values are stored as given with no range check, so
        /// negative or NaN values pass through.
        /// </summary>
        [JsonConstructor()]
        private protected PenaltyConfig(
            float? diversityPenalty,
            float? frequencyPenalty,
            float? lengthPenalty,
            float? presencePenalty,
            float? repetitionPenalty)
        {
            DiversityPenalty = diversityPenalty;
            FrequencyPenalty = frequencyPenalty;
            LengthPenalty = lengthPenalty;
            PresencePenalty = presencePenalty;
            RepetitionPenalty = repetitionPenalty;
        }

        private class ConfigBuilder : IPenaltyConfigBuilder
        {
            /// <summary>
            /// All start null, so the built config carries only the penalties the caller actually
            /// set.
            /// </summary>
            private float? _diversityPenalty;
            private float? _frequencyPenalty;
            private float? _lengthPenalty;
            private float? _presencePenalty;
            private float? _repetitionPenalty;

            /// <summary>
            /// Calling a setter again overwrites the earlier value; once set, a penalty cannot be
            /// reset to null through this builder.
            /// </summary>
            public IPenaltyConfigBuilder WithDiversityPenalty(float diversityPenalty)
            {
                _diversityPenalty = diversityPenalty;
                return this;
            }

            public IPenaltyConfigBuilder WithFrequencyPenalty(float frequencyPenalty)
            {
                _frequencyPenalty = frequencyPenalty;
                return this;
            }

            public IPenaltyConfigBuilder WithLengthPenalty(float lengthPenalty)
            {
                _lengthPenalty = lengthPenalty;
                return this;
            }

            public IPenaltyConfigBuilder WithPresencePenalty(float presencePenalty)
            {
                _presencePenalty = presencePenalty;
                return this;
            }

            public IPenaltyConfigBuilder WithRepetitionPenalty(float repetitionPenalty)
            {
                _repetitionPenalty = repetitionPenalty;
                return this;
            }

            /// <summary>
            /// Copies the current values into a new record; the builder stays usable, and later
            /// setter calls do not change configs already built.
            /// </summary>
            public PenaltyConfig Build() => new(
                _diversityPenalty,
                _frequencyPenalty,
                _lengthPenalty,
                _presencePenalty,
                _repetitionPenalty);
        }
    }
}
