/*
 * Repeats the GPU provider interface's three members on a separate type that also extends
 * IRuntimeProvider; nothing in either type links the two.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

public interface IIntelOpenVinoGenAINpuRuntimeProvider : IRuntimeProvider
{
    IOpenVinoLlmModel InitializeLlmModel(string modelPath, int contextLength);

    IOpenVinoWhisperModel InitializeWhisperModel(string modelpath);

    void CompileLlmModel(string modelPath, int contextLength);
}
