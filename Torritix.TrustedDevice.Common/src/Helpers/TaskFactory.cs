/*
 * Starts tasks through an inner TaskFactoryWrapper, wrapping each action so that any exception it
 * throws, except a cancellation, is caught and logged with the message given at construction. The
 * returned wrapper therefore sees the task end normally after a logged failure. An
 * OperationCanceledException still reaches it, and its Wait ignores that exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common
{
    /// <summary>
    /// The task factory of the console panels: a task that ends with an exception has it logged under the
    /// panel's message instead of losing it unobserved.
    /// </summary>
    public class TaskFactory : ITaskFactory
    {
        private readonly ITaskFactory _tasks = new TaskFactoryWrapper();
        private readonly ILogHelper _logHelper;
        private readonly string _unhandledExceptionMessage;

        public TaskFactory(ILogHelper logHelper, string unhandledExceptionMessage)
        {
            _logHelper = logHelper;
            _unhandledExceptionMessage = unhandledExceptionMessage;
        }

        /// <summary>
        /// Both shorter overloads end in the four-argument one, with no creation options and the
        /// default scheduler.
        /// </summary>
        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action) => StartTask(action, CancellationToken.None);

        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action, CancellationToken cancellationToken) =>
            StartTask(action, TaskCreationOptions.None, TaskScheduler.Default, cancellationToken);

        public ICancellableTaskWrapper StartTask(Action<CancellationToken> action, TaskCreationOptions options, TaskScheduler scheduler, CancellationToken cancellationToken)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            return _tasks.StartTask(token =>
            {
                try
                {
                    action(token);
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    // A null log helper is accepted; the exception is then dropped without being
                    // logged.
                    _logHelper?.LogException(_unhandledExceptionMessage, e);
                }
            }, options, scheduler, cancellationToken);
        }
    }
}
