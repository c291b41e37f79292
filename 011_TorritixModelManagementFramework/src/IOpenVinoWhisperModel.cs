namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

/// <summary>
/// An OpenVinoModel is a high-level API for interacting with models. Currently, OpenVinoModel is focused on generation (Large Generative Models LLMs, VLMs, etc).
/// </summary>
public interface IOpenVinoWhisperModel : IDisposable
{
    /// <summary>
    /// audioInput is passed as float samples, and its length becomes the native input size.
    /// </summary>
    string Query(float[] audioInput, CancellationToken ct = default);

    /// <summary>
    /// Settings changed here affect later Query calls on this model.
    /// </summary>
    IWhisperGenerationConfig Config { get; }
}
