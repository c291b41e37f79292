/*
 * A runtime provider for OpenVINO GenAI on the NPU. Its constructor passes the NPU device and this
 * plugin's identity to the shared base provider. Its explicit interface members forward model
 * loading, compilation and identity queries to that base, adding no logic of their own.
 */
using System;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAINpuRuntimeProvider
{
    /// <summary>
    /// The GUID, name and version here repeat the strings passed to the base constructor, so change
    /// both together or the plugin metadata and the provider identity will disagree.
    /// </summary>
    [Plugin("{FB579101-0265-430A-998B-208C797D26B3}", "OpenVINO NPU Provider", Version = "1.0.0.0",
        Description = "Runtime provider for running OpenVINO GenAI models on the NPU")]
    public class IntelOpenVinoGenAINpuRuntimeProvider : IntelOpenVINOGenAIRuntimeProvider.Common.IntelOpenVinoGenAIRuntimeProvider, IIntelOpenVinoGenAINpuRuntimeProvider, IRuntimeProvider
    {
        /// <summary>
        /// Fixes the device to NPU for every instance; the last argument is passed to the base
        /// unchanged.
        /// </summary>
        public IntelOpenVinoGenAINpuRuntimeProvider(IAgent agent) 
            : base(agent, OpenVinoDevice.NPU, "OpenVINO NPU Provider", "{FB579101-0265-430A-998B-208C797D26B3}", "1.0.0.0", "OV_NPU")
        {
        }
        /// <summary>
        /// Reachable only through an IIntelOpenVinoGenAINpuRuntimeProvider reference, and forwards
        /// both arguments straight to the base.
        /// </summary>
        IOpenVinoLlmModel IIntelOpenVinoGenAINpuRuntimeProvider.InitializeLlmModel(string modelPath, int contextLength)
        {
            return base.InitializeLlmModel(modelPath, contextLength);
        }

        IOpenVinoWhisperModel IIntelOpenVinoGenAINpuRuntimeProvider.InitializeWhisperModel(string modelpath)
        {
            return base.InitializeWhisperModel(modelpath);
        }

        void IIntelOpenVinoGenAINpuRuntimeProvider.CompileLlmModel(string modelPath, int contextLength)
        {
            base.CompileLlmModel(modelPath, contextLength);
        }

        /// <summary>
        /// These IRuntimeProvider members return the base values derived from the constructor
        /// arguments above.
        /// </summary>
        string IRuntimeProvider.Name => base.Name;

        string IRuntimeProvider.ProviderName => base.ProviderName;

        Version IRuntimeProvider.ProviderVersion => base.ProviderVersion;

        Framework.Interfaces.StrongTypes.PluginId IRuntimeProvider.PluginId => base.PluginId;

        Version IRuntimeProvider.PluginVersion => base.PluginVersion;
    }
}
