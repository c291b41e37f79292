using System.Threading.Channels;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

/// <summary>
/// An OpenVinoModel is a high-level API for interacting with models. Currently, OpenVinoModel is focused on generation (Large Generative Models LLMs, VLMs, etc).
/// </summary>
public interface IOpenVinoLlmModel : IDisposable
{
    /// <summary>
    /// Query the model for a result. This is blocking
    /// </summary>
    /// <param name="prompt"></param>
    /// <param name="ct"></param>
    /// <returns></returns>
    string Query(string prompt, CancellationToken ct = default);

    /// <summary>
    /// Starts returning alternative results for the given prompt
    /// </summary>
    /// <param name="prompt"></param>
    /// <param name="streamer"></param>
    /// <param name="ct"></param>
    void Stream(string prompt, Func<string, bool> streamer, CancellationToken ct = default);

    /// <summary>
    /// Changes made through Config apply to later Query and Stream calls on this model.
    /// </summary>
    ILlmGenerationConfig Config { get; }

    /// <summary>
    /// The tokenizer belongs to this model. Disposing the model before using the tokenizer ends the
    /// native handle it relies on.
    /// </summary>
    ITokenizer GetTokenizer();
}
