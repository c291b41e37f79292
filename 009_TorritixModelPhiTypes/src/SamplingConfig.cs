/*
 * Holds an immutable set of text-generation settings (sampling mode, temperature, top-k and top-p,
 * beam counts, stop conditions, length limits and a seed) and defines how two such sets compare,
 * hash and print. Instances come either from the JSON constructor, which stores every value as
 * given, or from the nested builder returned by Builder(), whose chained calls fill private fields
 * that Build hands to that same constructor. Equality and hashing read the two stop arrays by
 * content and count null as empty, so a null array and an empty one never make two configs differ.
 * All properties have private init, so code outside the type cannot change them after
 * construction.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torritix.Model.Phi.Types
{
    public record SamplingConfig
    {
        /// <summary>
        /// The value used to modulate the next token probabilities. (default is <b>1</b>)
        /// </summary>
        public float? Temperature { get; private init; }

        /// <summary>
        /// Activates Nucleus sampling.
        /// </summary>
        public float? TopP { get; private init; }

        /// <summary>
        /// Activates Top-K sampling, The most probable tokens to keep for filtering. (default is <b>50</b>)
        /// </summary>
        public ulong? TopK { get; private init; }

        /// <summary>
        /// Whether to use greedy decoding if <see cref="DoSample"/> is <see langword="false"/>.
        /// </summary>
        public bool Greedy { get; private init; }

        /// <summary>
        /// Whether to use sampling; use greedy decoding otherwise.
        /// </summary>
        public bool DoSample { get; private init; }

        /// <summary>
        /// Number of groups to divide <see cref="Beams"/> into in order to ensure diversity among different groups of beams.
        /// <br/>
        /// See <see href="https://arxiv.org/pdf/1610.02424.pdf"/> for more details.
        /// </summary>
        public ulong? BeamGroups { get; private init; }

        /// <summary>
        /// Number of beams for beam search. 1 means no beam search.
        /// </summary>
        public ulong? Beams { get; private init; }

        public StopCriteria? StopCriteria { get; private init; }

        /// <summary>
        /// Set to true only through the builder's IgnoreEndOfSequence; no builder call sets it back
        /// to false.
        /// </summary>
        public bool IgnoreEndOfSequence { get; private init; }

        public bool IncludeStopStringInOutput { get; private init; }

        /// <summary>
        /// The maximum length the generated tokens can have.
        /// It can be useful when long generation is needed, but it is recommended to use <see cref="MaxNewTokens"/>.
        /// <br/>
        /// The default is <b>infinite</b>. 
        /// </summary>
        public ulong? MaxLength { get; private init; }

        /// <summary>
        /// The maximum numbers of tokens to generate, excluding tokens in prompt. Overrides maxLength
        /// </summary>
        public ulong? MaxNewTokens { get; private init; }

        /// <summary>
        /// The minimum length of the sequence to be generated.
        /// </summary>
        public ulong? MinNewTokens { get; private init; }

        /// <summary>
        /// If set to size N, the last N tokens will not be repeated. Used to minimize repetations.
        /// </summary>
        public ulong? NoRepeatNgramSize { get; private init; }

        /// <summary>
        /// The number of independently computed returned sequences for each element in the batch.
        /// </summary>
        public ulong? NumReturnSequences { get; private init; }

        /// <summary>
        /// Built configs always hold an array here, because Build substitutes an empty one; the
        /// JSON constructor stores whatever it receives, so readers should allow for null.
        /// </summary>
        public string[] StopSequences { get; private init; }

        /// <summary>
        /// Same null rules as StopSequences: empty when built without stop tokens, possibly null
        /// when deserialized.
        /// </summary>
        public long[] StopTokens { get; private init; }

        public ulong? RandomSeed { get; private init; }

        /// <summary>
        /// Gives SamplingConfig as the record's type identity; the Equals below compares property
        /// values only and does not read it.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(SamplingConfig);
            }
        }

        /// <summary>
        /// Returns false for null and true at once for the same instance; otherwise every property
        /// must match.
        /// </summary>
        public virtual bool Equals(SamplingConfig? other)
        {
            if(other is null)
                return false;
            if(ReferenceEquals(this, other))
                return true;
            // Lifted == on nullable values is true when both sides are null and false when only
            // one is, so an unset Temperature and an explicit 1 are not equal even though 1 is the
            // documented default. Stop arrays are compared element by element in order, with null
            // coalesced to empty: null and [] are equal, while ["a","b"] and ["b","a"] are not.
            return Temperature == other.Temperature
                && TopP == other.TopP
                && TopK == other.TopK
                && Greedy == other.Greedy
                && DoSample == other.DoSample
                && BeamGroups == other.BeamGroups
                && Beams == other.Beams
                && StopCriteria == other.StopCriteria
                && IgnoreEndOfSequence == other.IgnoreEndOfSequence
                && IncludeStopStringInOutput == other.IncludeStopStringInOutput
                && MaxLength == other.MaxLength
                && MaxNewTokens == other.MaxNewTokens
                && MinNewTokens == other.MinNewTokens
                && NoRepeatNgramSize == other.NoRepeatNgramSize
                && NumReturnSequences == other.NumReturnSequences
                && (StopSequences ?? Array.Empty<string>()).SequenceEqual(other.StopSequences ?? Array.Empty<string>())
                && (StopTokens ?? Array.Empty<long>()).SequenceEqual(other.StopTokens ?? Array.Empty<long>())
                && RandomSeed == other.RandomSeed;
        }

        /// <summary>
        /// HashCode.Combine takes at most eight values, so the eighteen inputs are hashed in groups
        /// of eight, five and five and the three group hashes are combined. Arrays go through
        /// SequenceHash so that configs which Equals treats as equal, such as one with null stop
        /// tokens and one with an empty array, also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(
                HashCode.Combine(
                    Temperature, TopP, TopK, Greedy, DoSample, BeamGroups, Beams, StopCriteria),
                HashCode.Combine(
                    IgnoreEndOfSequence, IncludeStopStringInOutput, MaxLength, MaxNewTokens, MinNewTokens),
                HashCode.Combine(
                    NoRepeatNgramSize, NumReturnSequences, SequenceHash(StopSequences), SequenceHash(StopTokens), RandomSeed)
                );
        }

        /// <summary>
        /// Adds each element in order, so reordering an array changes the hash. A null array and an
        /// empty one both yield the hash of an untouched HashCode, which matches Equals treating
        /// them as the same.
        /// </summary>
        private static int SequenceHash<T>(T[]? items)
        {
            HashCode hash = new HashCode();
            if (items != null)
            {
                foreach (T item in items)
                    hash.Add(item);
            }
            return hash.ToHashCode();
        }

        /// <summary>
        /// Newtonsoft.Json maps JSON properties onto these parameters by name, ignoring case, and
        /// passes the type's default for any that are missing: null for the nullable values and
        /// arrays, false for the flags. Being private protected, it can be called only from this
        /// type or from types in this assembly that derive from it, so other callers go through
        /// Builder().
        /// </summary>
        [JsonConstructor]
        private protected SamplingConfig(float? temperature, float? topP, ulong? topK, bool greedy, bool doSample, ulong? beamGroups, ulong? beams, StopCriteria? stopCriteria, bool ignoreEndOfSequence, bool includeStopStringInOutput, ulong? maxLength, ulong? maxNewTokens, ulong? minNewTokens, ulong? noRepeatNgramSize, ulong? numReturnSequences, string[] stopSequences, long[] stopTokens, ulong? randomSeed)
        {
            Temperature = temperature;
            TopP = topP;
            TopK = topK;
            Greedy = greedy;
            DoSample = doSample;
            BeamGroups = beamGroups;
            Beams = beams;
#pragma warning disable CS0618 // Type or member is obsolete
            StopCriteria = stopCriteria;
#pragma warning restore CS0618 // Type or member is obsolete
            IgnoreEndOfSequence = ignoreEndOfSequence;
            IncludeStopStringInOutput = includeStopStringInOutput;
            MaxLength = maxLength;
            MaxNewTokens = maxNewTokens;
            MinNewTokens = minNewTokens;
            NoRepeatNgramSize = noRepeatNgramSize;
            NumReturnSequences = numReturnSequences;
            // Keeps the caller's array reference without copying it, and accepts null.
            StopSequences = stopSequences;
            StopTokens = stopTokens;
            RandomSeed = randomSeed;
        }

        /// <summary>
        /// Each call returns a new builder that starts with greedy decoding on, sampling off and
        /// every other setting unset.
        /// </summary>
        public static ISamplingConfigBuilder Builder() => new ConfigBuilder();

        /// <inheritdoc/>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SamplingConfig");
            stringBuilder.Append(" { ");
            // PrintMembers here always returns true, so the output is always "SamplingConfig {
            // Temperature = ..., RandomSeed = ... }" with a space before the closing brace.
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Appends the members of this record to the builder.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException when little stack remains, instead of
            // letting a deep chain of nested ToString calls overflow the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Temperature = ");
            // A nullable value with no value prints as an empty string, so a config with no
            // temperature and TopP 0.9 shows "Temperature = , TopP = 0.9".
            builder.Append(Temperature.ToString());
            builder.Append(", TopP = ");
            builder.Append(TopP.ToString());
            builder.Append(", TopK = ");
            builder.Append(TopK.ToString());
            builder.Append(", Greedy = ");
            builder.Append(Greedy.ToString());
            builder.Append(", DoSample = ");
            builder.Append(DoSample.ToString());
            builder.Append(", BeamGroups = ");
            builder.Append(BeamGroups.ToString());
            builder.Append(", Beams = ");
            builder.Append(Beams.ToString());
            builder.Append(", StopCriteria = ");
            builder.Append(StopCriteria.ToString());
            builder.Append(", IgnoreEndOfSequence = ");
            builder.Append(IgnoreEndOfSequence.ToString());
            builder.Append(", IncludeStopStringInOutput = ");
            builder.Append(IncludeStopStringInOutput.ToString());
            builder.Append(", MaxLength = ");
            builder.Append(MaxLength.ToString());
            builder.Append(", MaxNewTokens = ");
            builder.Append(MaxNewTokens.ToString());
            builder.Append(", MinNewTokens = ");
            builder.Append(MinNewTokens.ToString());
            builder.Append(", NoRepeatNgramSize = ");
            builder.Append(NoRepeatNgramSize.ToString());
            builder.Append(", NumReturnSequences = ");
            builder.Append(NumReturnSequences.ToString());
            builder.Append(", StopSequences = ");
            // StringBuilder.Append(object) writes the array's ToString result, which for an array
            // is its type name (for example System.String[]) rather than its elements; a null
            // array adds nothing.
            builder.Append(StopSequences);
            builder.Append(", StopTokens = ");
            builder.Append(StopTokens);
            builder.Append(", RandomSeed = ");
            builder.Append(RandomSeed.ToString());
            return true;
        }

        /// <summary>
        /// Copy constructor used by with-expressions. Value properties are copied, but
        /// StopSequences and StopTokens copy only the array references, so the copy and the
        /// original share the same arrays.
        /// </summary>
        protected SamplingConfig(SamplingConfig original)
        {
            Temperature = original.Temperature;
            TopP = original.TopP;
            TopK = original.TopK;
            Greedy = original.Greedy;
            DoSample = original.DoSample;
            BeamGroups = original.BeamGroups;
            Beams = original.Beams;
            StopCriteria = original.StopCriteria;
            IgnoreEndOfSequence = original.IgnoreEndOfSequence;
            IncludeStopStringInOutput = original.IncludeStopStringInOutput;
            MaxLength = original.MaxLength;
            MaxNewTokens = original.MaxNewTokens;
            MinNewTokens = original.MinNewTokens;
            NoRepeatNgramSize = original.NoRepeatNgramSize;
            NumReturnSequences = original.NumReturnSequences;
            StopSequences = original.StopSequences;
            StopTokens = original.StopTokens;
            RandomSeed = original.RandomSeed;
        }

        /// <summary>
        /// Mutable builder whose fields stay private until Build. Each Build creates a new config
        /// from the current field values, so one builder can produce several configs, and configs
        /// built from it share any stop arrays it holds.
        /// </summary>
        private class ConfigBuilder : ISamplingConfigBuilder, IBuilder<SamplingConfig>
        {
            private float? _temperature;
            private float? _topP;
            private ulong? _topK;
            /// <summary>
            /// Greedy decoding is the starting mode; WithMultinomialSampling is the only call that
            /// turns it off.
            /// </summary>
            private bool _greedy = true;
            private bool _doSample;
            private ulong? _beamGroups;
            private ulong? _beams;
            private StopCriteria? _stopCriteria;
            private bool _ignoreEndOfSequence;
            private bool _includeStopStringInOutput;
            private ulong? _maxLength;
            private ulong? _maxNewTokens;
            private ulong? _minNewTokens;
            private ulong? _noRepeatNgramSize;
            private ulong? _numReturnSequences;
            private string[]? _stopSequences;
            private long[]? _stopTokens;
            private ulong? _randomSeed;

            /// <summary>
            /// Also clears temperature, top-k and top-p, so call order matters:
            /// WithTemperature(0.7f).Greedy() builds with Temperature null, while
            /// Greedy().WithTemperature(0.7f) keeps 0.7.
            /// </summary>
            public ISamplingConfigBuilder Greedy()
            {
                _greedy = true;
                _doSample = false;
                _temperature = default;
                _topK = default;
                _topP = default;

                return this;
            }
            /// <summary>
            /// Switches both flags together but leaves any temperature, top-k or top-p already set
            /// in place, so those can be given before or after this call.
            /// </summary>
            public ISamplingConfigBuilder WithMultinomialSampling()
            {
                _greedy = false;
                _doSample = true;
                return this;
            }
            public ISamplingConfigBuilder WithTopK(ulong topK)
            {
                _topK = topK;
                return this;
            }
            public ISamplingConfigBuilder WithTopP(float topP)
            {
                _topP = topP;
                return this;
            }
            public ISamplingConfigBuilder WithTemperature(float temperature)
            {
                _temperature = temperature;
                return this;
            }
            /// <summary>
            /// Values never set stay null in the config, except the stop arrays, which become empty
            /// arrays here.
            /// </summary>
            public SamplingConfig Build()
                => new SamplingConfig(_temperature,
                    _topP,
                    _topK,
                    _greedy,
                    _doSample,
                    _beamGroups,
                    _beams,
                    _stopCriteria,
                    _ignoreEndOfSequence,
                    _includeStopStringInOutput,
                    _maxLength,
                    _maxNewTokens,
                    _minNewTokens,
                    _noRepeatNgramSize,
                    _numReturnSequences,
                    _stopSequences ?? [],
                    _stopTokens ?? [],
                    _randomSeed);

            /// <summary>
            /// Stores the count as given; it is not checked against the beam count.
            /// </summary>
            public ISamplingConfigBuilder WithBeamGroups(ulong beamGroups)
            {
                _beamGroups = beamGroups;
                return this;
            }

            public ISamplingConfigBuilder WithBeams(ulong beams)
            {
                _beams = beams;
                return this;
            }

            /// <summary>
            /// Keeps the given object as it is; the built config holds the same reference.
            /// </summary>
            public ISamplingConfigBuilder WithStopCriteria(StopCriteria stopCritera)
            {
                _stopCriteria = stopCritera;
                return this;
            }

            /// <summary>
            /// One-way switch; repeated calls have no further effect.
            /// </summary>
            public ISamplingConfigBuilder IgnoreEndOfSequence()
            {
                _ignoreEndOfSequence = true;
                return this;
            }

            /// <summary>
            /// One-way switch, like IgnoreEndOfSequence.
            /// </summary>
            public ISamplingConfigBuilder IncludeStopStringInOutput()
            {
                _includeStopStringInOutput = true;
                return this;
            }

            public ISamplingConfigBuilder WithMaxLength(ulong maxLength)
            {
                _maxLength = maxLength;
                return this;
            }

            /// <summary>
            /// Stored independently of WithMaxLength; both can be set, and neither clears the
            /// other.
            /// </summary>
            public ISamplingConfigBuilder WithMaxNewTokens(ulong maxNewTokens)
            {
                _maxNewTokens = maxNewTokens;
                return this;
            }

            public ISamplingConfigBuilder WithMinNewTokens(ulong minNewTokens)
            {
                _minNewTokens = minNewTokens;
                return this;
            }

            /// <summary>
            /// Unlike the other value setters it has no With prefix but stores the size in the same
            /// way.
            /// </summary>
            public ISamplingConfigBuilder NoRepeatNgramSize(ulong size)
            {
                _noRepeatNgramSize = size;
                return this;
            }

            public ISamplingConfigBuilder WithNumReturnSequences(ulong numReturnSequences)
            {
                _numReturnSequences = numReturnSequences;
                return this;
            }

            public ISamplingConfigBuilder WithStopSequences(IEnumerable<string> stopSequences)
            {
                // ToArray enumerates the input at once and copies it, so later changes to the
                // caller's collection do not reach the config. A null argument throws
                // ArgumentNullException, and a second call replaces the earlier list instead of
                // adding to it.
                _stopSequences = stopSequences.ToArray();
                return this;
            }

            public ISamplingConfigBuilder WithStopTokens(IEnumerable<long> stopTokens)
            {
                // Same snapshot-and-replace behaviour as WithStopSequences.
                _stopTokens = stopTokens.ToArray();
                return this;
            }

            public ISamplingConfigBuilder WithRandomSeed(ulong randomSeed)
            {
                // Stored as given; leaving it unset keeps RandomSeed null in the built config.
                _randomSeed = randomSeed;
                return this;
            }
        }
    }
}
