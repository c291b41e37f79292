/*
 * Defines an abstract plugin base that preloads the native OpenVINO bindings library when the
 * plugin starts, then hands out LLM and Whisper model wrappers tied to the device given by the
 * subclass. The constructor fixes identity and device, OnStartPlugin keeps the native library
 * handles, and the model methods pass the shared device and logger into every wrapper.
 * DisposableHandle keeps an object reachable through a GC handle until it is disposed.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

/// <summary>
/// Lets a GCHandle be released by a using block; dispose it once only, since freeing an already
/// freed GCHandle throws InvalidOperationException.
/// </summary>
internal class DisposableHandle : IDisposable
{
    private readonly GCHandle _handle;

    public static IDisposable Alloc(object obj)
    {
        return new DisposableHandle(GCHandle.Alloc(obj));
    }

    public void Dispose()
    {
        _handle.Free();
    }

    private DisposableHandle(GCHandle h)
    {
        _handle = h;
    }
}

public abstract class IntelOpenVinoGenAIRuntimeProvider : IAgentPlugin
{
    private static readonly string[] _nativeLibraries =
    [
        "Torritix.ModelManagement.Framework.OpenVINOBindings.dll"
    ];

    private readonly List<nint> _nativeLibraryHandles = [];
    private readonly ILog _log;
    private readonly OpenVinoDevice _openVinoDevice;
    public string ProviderName { get; } = "Intel OpenVINO GenAI (NPU)";
    public Version ProviderVersion { get; } = new(2025, 1, 0, 0);

    private readonly AgentPluginInfo _agentPluginInfo;

    /// <summary>
    /// The id must parse both as a Guid and as a PluginId, and version must parse as a Version such
    /// as "2025.1.0", or construction throws.
    /// </summary>
    protected IntelOpenVinoGenAIRuntimeProvider(IAgent agent, OpenVinoDevice device, string name, string id, string version, string logId)
    {
        _log = agent.CreateLogger(logId, this.GetType());
        _openVinoDevice = device;
        _agentPluginInfo = new AgentPluginInfo()
        {
            PluginGuid = Guid.Parse(id),
            PluginName = name,
            PluginVersion = version
        };
        PluginId = PluginId.Parse(id);
        PluginVersion = Version.Parse(version);
    }

    public void OnStartPlugin()
    {
        var asm = Assembly.GetExecutingAssembly();
        _log.Trace("Current ASM: " + asm.Location);

        // A library that fails to load is logged and skipped rather than stopping startup.
        foreach (var l in _nativeLibraries)
        {
            try
            {
                // Search the assembly's own directory first, then resolve the library's
                // dependencies through the DLL directory and safe system directories.
                if (!NativeLibrary.TryLoad(l,
                        asm,
                        DllImportSearchPath.AssemblyDirectory |
                        DllImportSearchPath.UseDllDirectoryForDependencies |
                        DllImportSearchPath.SafeDirectories,
                        out var newlyLoadedLibraryHandle))
                {
                    throw new InvalidOperationException($"Failed to pre-load {l}");
                }

                _nativeLibraryHandles.Add(newlyLoadedLibraryHandle);
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }
    }

    public void OnStopPlugin()
    {
    }

    public string Name => _agentPluginInfo.PluginName;
    public PluginId PluginId { get; private init; }
    public Version PluginVersion { get; private init; }

    public AgentPluginInfo GetAgentPluginInfo()
    {
        return _agentPluginInfo;
    }

    /// <summary>
    /// Builds a new wrapper on each call; nothing is cached, so callers own and manage each model.
    /// </summary>
    public IOpenVinoLlmModel InitializeLlmModel(string modelPath, int contextLength)
    {
        return new OpenVinoLlmModel(modelPath, contextLength, _openVinoDevice, _log);
    }

    /// <summary>
    /// Compiles ahead of time for the same device that InitializeLlmModel uses.
    /// </summary>
    public void CompileLlmModel(string modelPath, int contextLength)
    {
        OpenVinoLlmModel.Compile(modelPath, contextLength, _openVinoDevice);
    }

    public IOpenVinoWhisperModel InitializeWhisperModel(string modelpath)
    {
        return new OpenVinoWhisperModel(modelpath, _openVinoDevice, _log);
    }
}
