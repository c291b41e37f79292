/*
 * The constructor starts one accept loop per plug-in id that resolves to a model plug-in, and logs
 * a warning for each other id. Each loop creates a pipe server instance and waits for a client. It
 * then attaches a JsonRpc session that wraps the plug-in in PluginModel and goes back to waiting,
 * so several clients can be served at once. Sessions are tracked in connections and dropped when
 * they complete. Dispose cancels the pending waits and disposes the sessions still open.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using StreamJsonRpc;
using Torritix.ModelManagement.Framework.Middleware;

namespace Torritix.UnifiedAgent.Common
{
    /// <summary>
    /// Serves the plug-ins a unified agent publishes (UnifiedAgentConfig.PluginsToPublish) to other processes on this
    /// machine: each model plug-in as an IModel over StreamJsonRpc on the local pipe PipeName(agent, plug-in id), one
    /// connection per client.
    /// </summary>
    public sealed class PluginPublisher : IDisposable
    {
        /// <summary>
        /// Shared by every accept loop, so one Cancel in Dispose stops them all.
        /// </summary>
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private readonly List<JsonRpc> connections = new List<JsonRpc>();
        private readonly ILog log;

        public PluginPublisher(IPluginManager pluginManager, string agentName, IEnumerable<Guid> pluginIds, ILog log)
        {
            this.log = log;
            foreach (var id in pluginIds)
            {
                if (pluginManager.FindPluginByGuid(id) is IModelPlugin plugin)
                {
                    // Not awaited; ServeAsync catches and logs its own exceptions.
                    _ = ServeAsync(PipeName(agentName, id), plugin);
                }
                else
                {
                    log.Warning("plug-in {0} to publish is not a loaded model plug-in", id);
                }
            }
        }

        /// <summary>
        /// The name of the local pipe on which the agent of that name publishes the plug-in.
        /// </summary>
        public static string PipeName(string agentName, Guid pluginId) => agentName + "." + pluginId.ToString("D");

        public void Dispose()
        {
            stop.Cancel();
            lock (connections)
            {
                // Disposes the sessions still open; cancelling alone only ends the waits for new
                // clients.
                connections.ForEach(c => c.Dispose());
            }
        }

        private async Task ServeAsync(string pipeName, IModelPlugin plugin)
        {
            try
            {
                log.Info("publishing plug-in on the pipe {0}", pipeName);
                while (!stop.IsCancellationRequested)
                {
                    // MaxAllowedServerInstances lets a fresh instance wait for the next client
                    // while earlier ones stay connected.
                    var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    try
                    {
                        // Cancellation of this wait is how the loop normally ends.
                        await pipe.WaitForConnectionAsync(stop.Token);
                    }
                    catch (OperationCanceledException)
                    {
                        pipe.Dispose();
                        break;
                    }

                    // Attach starts listening at once; from here the plug-in answers this client's
                    // calls.
                    var rpc = JsonRpc.Attach(pipe, new PluginModel(plugin));
                    lock (connections)
                    {
                        connections.Add(rpc);
                    }

                    // When the client disconnects or the session fails, the session is removed
                    // from the list and disposed; this continuation is not awaited.
                    _ = rpc.Completion.ContinueWith(_ =>
                    {
                        lock (connections)
                        {
                            connections.Remove(rpc);
                        }

                        rpc.Dispose();
                    }, TaskScheduler.Default);
                }

                log.Info("stopped publishing on the pipe {0}", pipeName);
            }
            catch (Exception e)
            {
                // Any other failure ends the loop for this plug-in, and it is only logged.
                log.Error(e, "publishing on the pipe " + pipeName + " failed");
            }
        }
    }
}
