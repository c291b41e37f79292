/*
 * Adapts one JSON-RPC connection to the IPC service contract by forwarding each call to the shared
 * NamedPipeIPCServer. Status registration is the exception: it first builds a callback proxy over
 * this connection.
 */
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using StreamJsonRpc;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
    [ExcludeFromCodeCoverage]
    internal sealed class JsonRpcConnectionHandler : ISecurityCenterIPCService
    {
        private readonly NamedPipeIPCServer _server;
        private readonly JsonRpc _rpc;
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Server and rpc are required. logHelper may be null, which is why the logging below uses
        /// a null-conditional call.
        /// </summary>
        public JsonRpcConnectionHandler(NamedPipeIPCServer server, JsonRpc rpc, ILogHelper logHelper)
        {
            _server = server ?? throw new ArgumentNullException(nameof(server));
            _rpc = rpc ?? throw new ArgumentNullException(nameof(rpc));
            _logHelper = logHelper;
        }

        public EventLogCountResult GetEventLogCount() => _server.GetEventLogCount();

        public BiosResult ProcessBios(ProcessBiosParameters args) => _server.ProcessBios(args);

        public CaptureImageResult CaptureImage(CaptureImageParameters args) => _server.CaptureImage(args);

        public TelemetryDataResult GetTelemetryData(TelemetryDataParameters args) => _server.GetTelemetryData(args);

        public IpcStatusEventArgs PerformPrimaryAction(Guid pluginGuid) => _server.PerformPrimaryAction(pluginGuid);

        /// <summary>
        /// Attach creates a proxy whose calls travel back to the client over this same JsonRpc
        /// connection, and that proxy is what the server registers. Any failure while attaching or
        /// registering is logged and returned as false instead of being thrown.
        /// </summary>
        public bool RegisterForStatusNotification()
        {
            try
            {
                ISecurityCenterIPCServiceCallback cb = _rpc.Attach<ISecurityCenterIPCServiceCallback>();
                return _server.RegisterCallbackClient(cb);
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Failed to attach callback proxy for status notification", e);
                return false;
            }
        }

        public IpcStatusEventArgs GetLastStatus(Guid pluginGuid) => _server.GetLastStatus(pluginGuid);

        public bool? IsPrimaryActionCompleted(Guid pluginGuid) => _server.IsPrimaryActionCompleted(pluginGuid);

        public void ResendQueuedNotifications(Guid pluginGuid) => _server.ResendQueuedNotifications(pluginGuid);

        public TelemetryConfiguration GetTelemetryConfiguration() => _server.GetTelemetryConfiguration();
    }
}
