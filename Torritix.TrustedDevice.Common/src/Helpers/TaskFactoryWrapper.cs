/*
 * Starts actions on Task.Factory and returns a CancellableTaskWrapper that pairs the task with a
 * linked CancellationTokenSource. The action receives that source's token, so either the caller's
 * token or the wrapper's Cancel can stop it, provided the action checks the token. The wrapper's
 * Wait methods treat an end by OperationCanceledException as a normal end.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// ITaskFactory over System.Threading.Tasks.Task.Factory.
    /// </summary>
    public class TaskFactoryWrapper : ITaskFactory
    {
        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action)
        {
            return StartTask(action, TaskCreationOptions.None, TaskScheduler.Default, CancellationToken.None);
        }

        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action, CancellationToken cancellationToken)
        {
            return StartTask(action, TaskCreationOptions.None, TaskScheduler.Default, cancellationToken);
        }

        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action, TaskCreationOptions options, TaskScheduler scheduler, CancellationToken cancellationToken)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            var source = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            var token = source.Token;
            // StartNew gets CancellationToken.None, so the task is always scheduled and runs even
            // if the token is already cancelled; a null scheduler falls back to the default one.
            var task = Task.Factory.StartNew(() => action(token), CancellationToken.None, options, scheduler ?? TaskScheduler.Default);
            return new CancellableTaskWrapper(task, source);
        }
    }

    /// <summary>
    /// A started task and the source that cancels it.
    /// </summary>
    public class CancellableTaskWrapper : ICancellableTaskWrapper
    {
        private readonly CancellationTokenSource _source;

        public CancellableTaskWrapper(Task task, CancellationTokenSource source)
        {
            Task = task ?? throw new ArgumentNullException(nameof(task));
            // With no source given, a fresh one keeps CancellationToken and Cancel usable.
            _source = source ?? new CancellationTokenSource();
        }

        public Task Task { get; }

        public CancellationToken CancellationToken => _source.Token;

        public void Cancel()
        {
            try
            {
                // After Dispose the source throws ObjectDisposedException; ignoring it makes
                // Cancel do nothing at that point.
                _source.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Wait()
        {
            try
            {
                Task.Wait();
            }
            catch (AggregateException ex) when (ex.InnerException is OperationCanceledException)
            {
            }
        }

        public bool Wait(TimeSpan timeout)
        {
            try
            {
                return Task.Wait(timeout);
            }
            catch (AggregateException ex) when (ex.InnerException is OperationCanceledException)
            {
                // A task that ended by cancellation counts as finished within the timeout; other
                // failures still throw.
                return true;
            }
        }

        public ITaskWrapper ContinueWith(Action<ITaskWrapper, CancellationToken> continuation, TaskContinuationOptions options, CancellationToken cancellationToken)
        {
            // The continuation receives this wrapper, the antecedent and not the new task, plus
            // the caller's token, and that token also decides whether the continuation is
            // scheduled at all.
            var next = Task.ContinueWith(t => continuation(this, cancellationToken), cancellationToken, options, TaskScheduler.Default);
            return new CancellableTaskWrapper(next, CancellationTokenSource.CreateLinkedTokenSource(cancellationToken));
        }

        public void Dispose()
        {
            _source.Dispose();
        }
    }
}
