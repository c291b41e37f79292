/*
 * Adapts a caller-supplied stream callback to an IAsyncObserver of ModelOutput. From accepts
 * either a synchronous Action or an asynchronous Func over StreamResult<T>. Each observer event
 * becomes a completed, error or next result, and outputs are converted to T before the callback
 * runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Torritix.ModelManagement.Framework.Exceptions;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;
using Torritix.ModelManagement.Framework.Utilities.Repository;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    class AsyncObserver<T> : IAsyncObserver<ModelOutput>, IDisposable
        where T : class, IOutput
    {
        /// <summary>
        /// A normal GC handle on the callback keeps it reachable until Dispose frees it; freeing it
        /// a second time throws.
        /// </summary>
        private readonly GCHandle _pin;

        public static AsyncObserver<T> From(object callback)
        {
            // Any other callback type, including a delegate over a different result type, throws.
            return callback switch
            {
                Action<StreamResult<T>> syncCallback => new AsyncObserver<T>(syncCallback),
                Func<StreamResult<T>, Task> asyncCallback => new AsyncObserver<T>(asyncCallback),
                _ => throw new InvalidOperationException(callback.GetType().FullName +" is not a valid callback type")
            };
        }

        private readonly Func<StreamResult<T>, Task> _callback;

        private AsyncObserver(Func<StreamResult<T>, Task> callback)
        {
            _callback = callback;
            _pin = GCHandle.Alloc(_callback, GCHandleType.Normal);
        }

        /// <summary>
        /// A synchronous callback is wrapped to return a completed task, so every event takes the
        /// same awaited path.
        /// </summary>
        private AsyncObserver(Action<StreamResult<T>> callback) : this(r =>
        {
            callback(r);
            return Task.CompletedTask;
        }){}

        public void Dispose()
        {
            // Free when disposed
            _pin.Free();
        }
        
        /// <inheritdoc />
        public async Task OnCompletedAsync()
        {
            await _callback(StreamResult.Completed<T>());
        }

        public async Task OnErrorAsync(Exception error)
        {
            await _callback(StreamResult.Error<T>(error));
        }

        public async Task OnNextAsync(ModelOutput value)
        {
            // Each value is converted with ToOutput<T> before it reaches the callback.
            await _callback(StreamResult.Next(value.ToOutput<T>()));
        }
    }
}
