using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using StreamJsonRpc;

namespace Torritix.TrustedDevice.IPC.Service.Client;

/// <summary>
/// JSON-RPC client that connects to the security center IPC service over
/// a named pipe and exposes <see cref="ISecurityCenterIPCService"/> as a
/// strongly-typed proxy.
/// </summary>
public sealed class SecurityCenterIPCServiceClient : IDisposable
{
    /// <summary>
    /// The service must listen on exactly this pipe name, or every connection attempt waits until
    /// it times out or is cancelled.
    /// </summary>
    private const string PipeName = "C048C98C-7EBF-4DBD-9046-D6778298BE30";
    private NamedPipeClientStream? _pipeStream;
    private JsonRpc? _rpc;
    private bool _disposed;
    private readonly ISecurityCenterIPCServiceCallback? _callbackHandler;

    /// <summary>
    /// Creates a new client instance. No connection is made until
    /// <see cref="ConnectAsync"/> or <see cref="Connect"/> is called.
    /// </summary>
    /// <param name="callbackHandler">
    /// Optional callback implementation for service → client push notifications.
    /// Pass <see langword="null"/> to ignore callbacks.
    /// </param>
    public SecurityCenterIPCServiceClient(ISecurityCenterIPCServiceCallback? callbackHandler = null)
    {
        _callbackHandler = callbackHandler;
    }

    /// <summary>
    /// The proxy to the remote <see cref="ISecurityCenterIPCService"/> implementation.
    /// Available after a successful <see cref="ConnectAsync"/> or <see cref="Connect"/> call.
    /// </summary>
    public ISecurityCenterIPCServiceAsync? Proxy { get; private set; }

    /// <summary>
    /// A <see cref="Task"/> that completes when the pipe connection is terminated
    /// (transport closed, EOF, or read error). Useful for monitoring connection health.
    /// </summary>
    public Task Completion => _rpc?.Completion ?? Task.CompletedTask;

    /// <summary>
    /// Connects to the service pipe asynchronously and establishes
    /// the JSON-RPC channel.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for the connection attempt.</param>
    public async Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        // "." targets the local machine. Asynchronous mode lets the JSON-RPC reader use overlapped
        // I/O on the pipe.
        _pipeStream = new NamedPipeClientStream(
            ".",
            PipeName,
            PipeDirection.InOut,
            PipeOptions.Asynchronous);

        // Blocks until the service's pipe server accepts the connection. Cancelling the token
        // raises an exception and leaves the RPC channel unset.
        await _pipeStream.ConnectAsync(cancellationToken).ConfigureAwait(false);

        _rpc = new JsonRpc(_pipeStream);

        // Register the callback handler so the service can invoke methods on it.
        if (_callbackHandler is not null)
        {
            // Local targets must be added before StartListening. StreamJsonRpc rejects adding a
            // target once listening has begun, so this call must stay above it.
            _rpc.AddLocalRpcTarget<ISecurityCenterIPCServiceCallback>(
                _callbackHandler,
                new JsonRpcTargetOptions { AllowNonPublicInvocation = false });
        }

        Proxy = _rpc.Attach<ISecurityCenterIPCServiceAsync>();

        _rpc.StartListening();
    }

    /// <summary>
    /// Connects to the service pipe synchronously.
    /// </summary>
    /// <param name="timeoutMs">Timeout in milliseconds for the connection attempt.</param>
    public void Connect(int timeoutMs = 5000)
    {
        _pipeStream = new NamedPipeClientStream(
            ".",
            PipeName,
            PipeDirection.InOut,
            PipeOptions.Asynchronous);

        // Throws TimeoutException if the service does not accept within timeoutMs, for example
        // 5000 ms by default.
        _pipeStream.Connect(timeoutMs);

        _rpc = new JsonRpc(_pipeStream);

        // Register the callback handler so the service can invoke methods on it.
        if (_callbackHandler is not null)
        {
            // Same ordering rule as in ConnectAsync: register the callback target before listening
            // starts.
            _rpc.AddLocalRpcTarget<ISecurityCenterIPCServiceCallback>(
                _callbackHandler,
                new JsonRpcTargetOptions { AllowNonPublicInvocation = false });
        }

        Proxy = _rpc.Attach<ISecurityCenterIPCServiceAsync>();

        _rpc.StartListening();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        if (!_disposed)
        {
            // Setting the flag first makes repeated Dispose calls do nothing.
            _disposed = true;
            // The RPC layer is shut down before the pipe, so its reader sees the end of the
            // channel instead of a stream that was disposed underneath it.
            _rpc?.Dispose();
            _pipeStream?.Dispose();
        }
    }
}
