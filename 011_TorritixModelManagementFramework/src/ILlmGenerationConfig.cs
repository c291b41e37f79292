/*
 * Lists text-generation settings as get/set properties: sampling switches and limits, beam search
 * sizes, penalties, length bounds, seed, end-of-sequence handling and stop conditions.
 */
namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

public interface ILlmGenerationConfig
{
    float DiversityPenalty { get; set; }
    bool DoSample { get; set; }
    ulong EosTokenId { get; set; }
    float FrequencyPenalty { get; set; }
    bool IgnoreEos { get; set; }
    bool IncludeStopStrInOutput { get; set; }
    float LengthPenalty { get; set; }
    ulong MaxLength { get; set; }
    ulong MaxNewTokens { get; set; }
    ulong MinNewTokens { get; set; }
    ulong NoRepeatNgramSize { get; set; }
    ulong NumBeams { get; set; }
    ulong NumBeamGroups { get; set; }
    ulong NumReturnSequences { get; set; }
    float PresencePenalty { get; set; }
    float RepetitionPenalty { get; set; }
    ulong RngSeed { get; set; }
    OpenVinoStopCriteria StopCriteria { get; set; }
    float Temperature { get; set; }
    ulong TopK { get; set; }
    float TopP { get; set; }

    /// <summary>
    /// Unlike the scalar settings, these are arrays; the native LLM API has dedicated set, get and
    /// free calls for stop strings and stop tokens beside its name/value property calls.
    /// </summary>
    string[] StopStrings { get; set; }
    long[] StopTokens { get; set; }
}
