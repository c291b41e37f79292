/*
 * Fluent contract for producing a SamplingConfig: every method declared here returns the builder,
 * so settings chain before a final Build. Most take a value, such as UInt64 counts and limits,
 * float temperature and top-p, string stop sequences or Int64 stop token ids. Greedy,
 * WithMultinomialSampling, IgnoreEndOfSequence and IncludeStopStringInOutput take none.
 * ValidateSamplingConfig holds the accepted ranges, for example a TopK from 1 up to
 * Constants.PhiVocabularySize.
 */
using System;
using System.Collections.Generic;

namespace Torritix.Model.Phi.Types
{
    public interface ISamplingConfigBuilder : IBuilder<SamplingConfig>
    {
        ISamplingConfigBuilder WithTemperature(float temperature);
        ISamplingConfigBuilder WithTopP(float topP);
        ISamplingConfigBuilder WithTopK(UInt64 topK);
        ISamplingConfigBuilder Greedy();
        ISamplingConfigBuilder WithMultinomialSampling();
        ISamplingConfigBuilder WithBeamGroups(UInt64 beamGroups);
        ISamplingConfigBuilder WithBeams(UInt64 beams);
        ISamplingConfigBuilder WithStopCriteria(StopCriteria stopCritera);
        ISamplingConfigBuilder IgnoreEndOfSequence();
        ISamplingConfigBuilder IncludeStopStringInOutput();
        ISamplingConfigBuilder WithMaxLength(UInt64 maxLength);
        ISamplingConfigBuilder WithMaxNewTokens(UInt64 maxNewTokens);
        ISamplingConfigBuilder WithMinNewTokens(UInt64 minNewTokens);
        ISamplingConfigBuilder NoRepeatNgramSize(UInt64 size);
        ISamplingConfigBuilder WithNumReturnSequences(UInt64 numReturnSequences);
        ISamplingConfigBuilder WithStopSequences(IEnumerable<string> stopStrings);
        ISamplingConfigBuilder WithStopTokens(IEnumerable<Int64> stopTokens);
        ISamplingConfigBuilder WithRandomSeed(UInt64 randomSeed);

    }
}
