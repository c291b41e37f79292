/*
 * Open starts a background loop that waits for a client on a named pipe, gives each connected
 * instance to its own JsonRpc connection and creates a fresh instance for the next client. Close
 * cancels the loop, disposes every tracked connection and waits up to five seconds for the loop to
 * end. The connection list is shared by the listener task, the Disconnected handlers and Close, so
 * each access locks it. Open and Close check _listener, so a repeated call does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using StreamJsonRpc;
using Torritix.TrustedDevice.Agent.Plugin.IPCServer.Interfaces;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
    /// <summary>
    /// Serves the IPC plug-in over the named pipe C048C98C-7EBF-4DBD-9046-D6778298BE30 with JSON-RPC (client 100):
    /// each connection gets its own pipe instance and a JsonRpcConnectionHandler, which forwards the calls to the
    /// plug-in and can call the client back (ReportStatus).
    /// </summary>
    public class SecurityCenterServiceHost : IServiceHost
    {
        public const string PipeName = "C048C98C-7EBF-4DBD-9046-D6778298BE30";

        private readonly NamedPipeIPCServer _server;
        private readonly ILogHelper _logHelper;
        private readonly List<JsonRpc> _connections = new List<JsonRpc>();
        private CancellationTokenSource _cancellation;
        /// <summary>
        /// Set by Open and cleared only by Close; after a fault it stays set, so Open does nothing
        /// until Close runs.
        /// </summary>
        private Task _listener;

        public SecurityCenterServiceHost(NamedPipeIPCServer server, ILogHelper logHelper)
        {
            _server = server ?? throw new ArgumentNullException(nameof(server));
            _logHelper = logHelper;
        }

        public event EventHandler Opened;
        public event EventHandler Opening;
        public event EventHandler Closing;
        public event EventHandler Closed;
        public event EventHandler Faulted;

        public void Open()
        {
            if (_listener != null)
            {
                return;
            }

            Opening?.Invoke(this, EventArgs.Empty);
            _cancellation = new CancellationTokenSource();
            // The first pipe is created on the caller's thread, so an error creating it is thrown
            // from Open before Opened is raised.
            var first = NewPipe();
            _listener = Task.Run(() => ListenAsync(first, _cancellation.Token));
            Opened?.Invoke(this, EventArgs.Empty);
        }

        public void Close()
        {
            if (_listener == null)
            {
                return;
            }

            Closing?.Invoke(this, EventArgs.Empty);
            // Cancelling first makes the listener's registered callback dispose the waiting pipe,
            // which ends WaitForConnectionAsync.
            _cancellation.Cancel();
            lock (_connections)
            {
                foreach (var connection in _connections)
                {
                    connection.Dispose();
                }

                _connections.Clear();
            }

            try
            {
                // A listener still running after five seconds is left behind, and an
                // AggregateException from a faulted task is ignored.
                _listener.Wait(TimeSpan.FromSeconds(5));
            }
            catch (AggregateException)
            {
            }

            _listener = null;
            _cancellation.Dispose();
            Closed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Close();
        }

        private static NamedPipeServerStream NewPipe()
        {
            return new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        private async Task ListenAsync(NamedPipeServerStream pipe, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The registration is removed once a client connects, so a later cancel does
                    // not dispose a pipe that is already being served.
                    using (token.Register(pipe.Dispose))
                    {
                        await pipe.WaitForConnectionAsync(token).ConfigureAwait(false);
                    }
                }
                catch (Exception ex) when (token.IsCancellationRequested && (ex is OperationCanceledException || ex is ObjectDisposedException || ex is System.IO.IOException))
                {
                    // After cancellation these exceptions are the expected result of stopping and
                    // end the loop quietly.
                    return;
                }
                catch (Exception ex)
                {
                    // Any other error stops listening for good: no new pipe is created.
                    _logHelper?.LogException("IPC pipe listener failed", ex);
                    pipe.Dispose();
                    Faulted?.Invoke(this, EventArgs.Empty);
                    return;
                }

                // The connected instance is swapped for a new one, so the next wait uses a free
                // instance.
                var connected = pipe;
                pipe = NewPipe();
                Serve(connected);
            }

            // Reached when cancellation is seen between connections; the pending unconnected pipe
            // is released.
            pipe.Dispose();
        }

        private void Serve(NamedPipeServerStream pipe)
        {
            var rpc = new JsonRpc(pipe);
            // Each connection gets its own handler bound to this rpc, so calls back reach the
            // right client.
            rpc.AddLocalRpcTarget(new JsonRpcConnectionHandler(_server, rpc, _logHelper), new JsonRpcTargetOptions { AllowNonPublicInvocation = false });
            lock (_connections)
            {
                _connections.Add(rpc);
            }

            rpc.Disconnected += (s, e) =>
            {
                lock (_connections)
                {
                    _connections.Remove(rpc);
                }

                pipe.Dispose();
            };
            // Listening starts after the Disconnected handler is attached, so an early disconnect
            // still removes the entry.
            rpc.StartListening();
            _logHelper?.LogDebug("IPC client connected");
        }
    }
}
