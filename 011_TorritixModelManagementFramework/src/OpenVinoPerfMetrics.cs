/*
 * Declares the streaming callback type and enums for devices (CPU 0, GPU 1, NPU 2) and stop
 * criteria.
 */
namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;


public delegate int Streamer(string result);

public enum OpenVinoDevice
{
    CPU, GPU, NPU
}

public enum OpenVinoStopCriteria
{
    EARLY, HEURISTIC, NEVER
}
