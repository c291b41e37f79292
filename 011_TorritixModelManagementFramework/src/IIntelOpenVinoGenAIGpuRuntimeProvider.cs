/*
 * Extends IRuntimeProvider with calls that turn a model path, plus a context length for LLMs, into
 * model objects or a compiled LLM.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

public interface IIntelOpenVinoGenAIGpuRuntimeProvider : IRuntimeProvider
{
    IOpenVinoLlmModel InitializeLlmModel(string modelPath, int contextLength);

    IOpenVinoWhisperModel InitializeWhisperModel(string modelpath);

    void CompileLlmModel(string modelPath, int contextLength);
}
