/*
 * Holds speech-to-text generation settings as get/set properties: length limits, special token
 * ids, language and task choice, timestamp handling, and two token suppression lists.
 */
namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

public interface IWhisperGenerationConfig
{
    ulong MaxNewTokens { get; set; }
    ulong MaxLength { get; set; }
    ulong DecoderStartTokenId { get; set; }
    ulong EosTokenId { get; set; }
    ulong PadTokenId { get; set; }
    ulong TranslateTokenId { get; set; }
    ulong TranscribeTokenId { get; set; }
    ulong NoTimestampsTokenId { get; set; }
    ulong MaxInitialTimestampIndex { get; set; }
    bool IsMultilingual { get; set; }
    string Language { get; set; }
    /// <summary>
    /// A dictionary here, whereas the Whisper native methods pass this map as a raw pointer plus a
    /// pair count through GetLangToId and SetLangToId.
    /// </summary>
    Dictionary<string, long> LanguageToId { get; set; }
    string GenerationTask { get; set; }
    bool ReturnTimestamps { get; set; }

    long[] BeginSuppressTokens { get; set; }
    long[] SuppressTokens { get; set; }
}
