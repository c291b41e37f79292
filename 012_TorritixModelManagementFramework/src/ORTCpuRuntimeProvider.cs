/*
 * Loads ONNX model files into InferenceSession objects for CPU execution, exposed as an agent
 * plugin. The identity values come from one set of constants shared by the Plugin attribute, the
 * agent plugin info and the properties. The constructor needs the agent to also act as a log
 * factory. The start and stop hooks do no work.
 */
using System;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers;
using Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers.Implementations;
using Microsoft.ML.OnnxRuntime;

namespace Torritix.ModelManagement.Framework.ORTCpuRuntimeProvider
{
    [Plugin(_id, _name, Version = _version, Description = "Runtime provider for running ORT models on CPU")]
    public class ORTCpuRuntimeProvider : IOnnxRuntimeProvider
    {
        private const string _id = "{F37B06BA-61E9-4810-A69D-CCB4B9B2790E}";
        private const string _name = "ORTCpuRuntimeProvider";
        private const string _version = "1.0.0.0";
        private const string _providerName = "Microsoft.ML.OnnxRuntime";
        private readonly ILog _log;

        /// <summary>
        /// Information about the agent plugin.
        /// </summary>
        private static readonly AgentPluginInfo _agentPluginInfo = new AgentPluginInfo()
        {
            PluginGuid = Guid.Parse(_id),
            PluginName = _name,
            PluginVersion = _version
        };

        public ORTCpuRuntimeProvider(IAgent agent)
        {
            // A direct cast, so an agent that does not implement ILogFactory throws
            // InvalidCastException here.
            var logFactory = (ILogFactory)agent;
            _log = logFactory.CreateLogger("ORT_CPU", typeof(ORTCpuRuntimeProvider));

            PluginId = PluginId.Parse(_id);
            PluginVersion = Version.Parse(_version);
            // Fixed at 1.20.1 rather than read from the loaded runtime library.
            ProviderVersion = new Version(1, 20, 1);
        }

        public PluginId PluginId { get; }

        public string Name => _name;

        public Version PluginVersion { get; }

        public string ProviderName => _providerName;

        public Version ProviderVersion { get; }

        public InferenceSession InitializeModel(string modelPath, SessionOptions options)
        {
            try
            {
                this._log.Info("Initializing model...");

                // The returned session is disposable and owned by the caller.
                return new InferenceSession(modelPath, options);
            }
            catch(Exception ex)
            {
                this._log.Error(ex, "Failed to initialize the model");

                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        public AgentPluginInfo GetAgentPluginInfo() => _agentPluginInfo;

        public void OnStartPlugin()
        {
        }

        public void OnStopPlugin()
        {

        }
    }
}
