/*
 * Adapts either a plain or an asynchronous callback into an async observer of ModelOutput, turning
 * each notification into a StreamResult. Values are converted to TOutput with ToOutput, errors
 * carry the exception, and completion is signalled with the third argument set to true. The
 * constructor that is called decides which one of the two callback fields is set. The async
 * callback is awaited, while the plain one runs inline. A GC handle keeps the callback reachable
 * until Dispose frees it.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// An observer that invokes a callback when it receives a value.
/// </summary>
/// <typeparam name="TOutput">The type of the output model.</typeparam>
internal class AsyncActionObserver<TOutput> : IAsyncObserver<ModelOutput>, IDisposable
    where TOutput : class, IOutput
{
    /// <summary>
    /// A normal GCHandle on the stored delegate. Dispose checks IsAllocated on this field, so a
    /// second Dispose does not free it twice.
    /// </summary>
    private System.Runtime.InteropServices.GCHandle _pin;
    private readonly Func<StreamResult<TOutput>, Task>? _asyncCallback;
    private readonly Action<StreamResult<TOutput>>? _callback;

    public AsyncActionObserver(Func<StreamResult<TOutput>, Task> callback)
    {
        _asyncCallback = callback;
        _pin = System.Runtime.InteropServices.GCHandle.Alloc(_asyncCallback);
    }

    public AsyncActionObserver(Action<StreamResult<TOutput>> callback)
    {
        _callback = callback;
        _pin = System.Runtime.InteropServices.GCHandle.Alloc(_callback);
    }

    public void Dispose()
    {
        if (_pin.IsAllocated)
            _pin.Free();
    }

    public async Task OnCompletedAsync()
    {
        if (_asyncCallback != null)
            await _asyncCallback.Invoke(new StreamResult<TOutput>(null, null, true));
        else if (_callback != null)
            _callback.Invoke(new StreamResult<TOutput>(null, null, true));
        else
            throw new InvalidOperationException("No callback was provided");
    }

    public async Task OnErrorAsync(Exception error)
    {
        if (_asyncCallback != null)
            await _asyncCallback.Invoke(new StreamResult<TOutput>(null, error, false));
        else if (_callback != null)
            _callback.Invoke(new StreamResult<TOutput>(null, error, false));
        else
            throw new InvalidOperationException("No callback was provided");
    }

    public async Task OnNextAsync(ModelOutput value)
    {
        // The conversion runs before any callback is chosen, so a ToOutput failure propagates to
        // the caller and no callback runs.
        var result = new StreamResult<TOutput>(value.ToOutput<TOutput>(), null, false);
        if (_asyncCallback != null)
            await _asyncCallback.Invoke(result);
        else
            _callback!.Invoke(result);
    }
}
