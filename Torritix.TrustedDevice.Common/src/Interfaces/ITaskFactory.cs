using System;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// A started task the plug-in can wait for.
    /// </summary>
    public interface ITaskWrapper : IDisposable
    {
        Task Task { get; }

        void Wait();

        bool Wait(TimeSpan timeout);

        ITaskWrapper ContinueWith(Action<ITaskWrapper, CancellationToken> continuation, TaskContinuationOptions options, CancellationToken cancellationToken);
    }

    /// <summary>
    /// A started task with its own cancellation, linked to the token it was started with.
    /// </summary>
    public interface ICancellableTaskWrapper : ITaskWrapper
    {
        CancellationToken CancellationToken { get; }

        void Cancel();
    }

    /// <summary>
    /// Starts the plug-ins' worker tasks; each task gets a cancellation token that its Cancel() and the
    /// token given here both cancel.
    /// </summary>
    public interface ITaskFactory
    {
        ICancellableTaskWrapper StartTask(Action<CancellationToken> action);

        ICancellableTaskWrapper StartTask(Action<CancellationToken> action, CancellationToken cancellationToken);

        ICancellableTaskWrapper StartTask(Action<CancellationToken> action, TaskCreationOptions options, TaskScheduler scheduler, CancellationToken cancellationToken);
    }
}
