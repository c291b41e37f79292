using System;
using System.Threading;
using System.Threading.Tasks;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Class to extend <see cref="EventHandler"/> and <see cref="EventHandler{TEventArgs}"/> behavior
    /// </summary>
    public static class EventHandlerExtension
    {
        /// <summary>
        /// Extends <see cref="EventHandler{TEventArgs}"/> with an asynchronous call to the event collection and does not wait for completion
        /// </summary>
        /// <remarks>Exceptions will not throw, but can be logged</remarks>
        /// <param name="eventHandler">The event this method is extending</param>
        /// <param name="sender">The object that is raising the event</param>
        /// <param name="eventArgs">The event arguments being send with the event</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> so that the <see cref="Task"/> can be canceled</param>
        /// <param name="log">Optional logger for exceptions</param>
        public static void AsyncFireAndForget<T>(this EventHandler<T> eventHandler, object sender, T eventArgs, CancellationToken cancellationToken, ILog log = null)
        {
            // The returned task is discarded. A null handler is a no-op, and null sender or args
            // throw synchronously even though the call is fire-and-forget.
            _ = FireAsync<T>(eventHandler, sender, eventArgs, cancellationToken, log);
        }

        /// <summary>
        /// Extends <see cref="EventHandler"/> with an asynchronous call to the event collection and does not wait for completion
        /// </summary>
        /// <remarks>Exceptions will not throw, but can be logged</remarks>
        /// <param name="eventHandler">The event this method is extending</param>
        /// <param name="sender">The object that is raising the event</param>
        /// <param name="eventArgs">The event arguments being send with the event</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> so that the <see cref="Task"/> can be canceled</param>
        /// <param name="log">Optional logger for exceptions</param>
        public static void AsyncFireAndForget(this EventHandler eventHandler, object sender, EventArgs eventArgs, CancellationToken cancellationToken, ILog log = null)
        {
            // The returned task is discarded. A null handler is a no-op, and null sender or args
            // throw synchronously even though the call is fire-and-forget.
            _ = eventHandler.FireAsync(sender, eventArgs, cancellationToken, log);
        }

        /// <summary>
        /// Extends <see cref="EventHandler{TEventArgs}"/> with a way to call the event handler asynchronously, and wait for completion if needed
        /// </summary>
        /// <remarks>Allows to do something like: await eventToBeFired.FireAsync(this, arguments, tokenSource.Token, logger)</remarks>
        /// <param name="eventHandler">The event this method is extending</param>
        /// <param name="sender">The object that is raising the event</param>
        /// <param name="eventArgs">The event arguments being send with the event</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> so that the <see cref="Task"/> can be canceled</param>
        /// <param name="log">Optional logger for exceptions</param>
        /// <returns>Task that can be awaited</returns>
        /// <exception cref="ArgumentNullException">Thrown when sender or eventArgs is null</exception>
        public static Task FireAsync<T>(this EventHandler<T> eventHandler, object sender, T eventArgs, CancellationToken cancellationToken, ILog log = null)
        {
            // An event with no subscribers is null, so raising it is a no-op rather than an error.
            if (eventHandler == null)
            {
                return Task.CompletedTask;
            }

            // The argument checks run before anything is scheduled, so these are the only
            // exceptions the caller ever sees from this method.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            try
            {
                // -1 removes the cap on parallelism. Cancelling the token stops handlers that have
                // not started yet, but not those already running.
                var parallelOptions = new ParallelOptions()
                {
                    CancellationToken = cancellationToken,
                    MaxDegreeOfParallelism = -1,
                    TaskScheduler = TaskScheduler.Default
                };

                // The fan-out runs on a pool thread, so the caller is never blocked by slow
                // subscribers. If the token is already cancelled the task is cancelled and no
                // handler runs.
                return Task.Factory.StartNew(delegate
                {
                    try
                    {
                        // Each subscriber runs separately and in no set order. Subscribers must
                        // not depend on each other's side effects or on ordering.
                        var actions = eventHandler.GetInvocationList();
                        Parallel.ForEach(actions, parallelOptions, d =>
                        {
                            // A throwing subscriber is logged and does not stop the others or
                            // fault the task.
                            try
                            {
                                (d as EventHandler<T>)?.Invoke(sender, eventArgs);
                            }
                            catch (Exception x)
                            {
                                log?.Error(x, "FireAsync<T> - Invocation of Target caused an exception");
                            }
                        });
                    }
                    catch (OperationCanceledException x)
                    {
                        log?.Info("FireAsync<T> - The operation with EventHandler " + eventHandler.GetType().Name + " was canceled via cancellation token");
                        log?.Trace(x);
                    }
                    catch (ObjectDisposedException x)
                    {
                        log?.Error(x, "FireAsync<T> - The CancellationToken associated with EventHandler " + eventHandler.GetType().Name + " was disposed");
                    }
                    catch (AggregateException x)
                    {
                        log?.Error(x, "FireAsync<T> - Exception(s) thrown while invoking the EventHandler " + eventHandler.GetType().Name);
                    }
                    catch (Exception x)
                    {
                        log?.Error(x, "FireAsync<T> - Exception thrown while invoking the EventHandler " + eventHandler.GetType().Name);
                    }
                }, cancellationToken, TaskCreationOptions.None, TaskScheduler.Default);
            }
            catch (ObjectDisposedException ode)
            {
                log?.Error(ode, "FireAsync<T> - The CancellationToken was disposed");
            }
            catch (ArgumentNullException ane)
            {
                log?.Error(ane, "FireAsync<T> - Either action or scheduler is null");
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                log?.Error(aoore, "FireAsync<T> - Invalid value for CreationOptions");
            }
            catch (Exception x)
            {
                log?.Error(x, "FireAsync<T> - Exception firing event");
            }

            // Reached only when scheduling failed. The caller cannot tell this apart from a
            // successful raise.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Extends <see cref="EventHandler"/> with a way to call the event handler asynchronously, and wait for completion if needed
        /// </summary>
        /// <remarks>Allows to do something like: await eventToBeFired.FireAsync(this, arguments, tokenSource.Token, logger)</remarks>
        /// <param name="eventHandler">The event this method is extending</param>
        /// <param name="sender">The object that is raising the event</param>
        /// <param name="eventArgs">The event arguments being send with the event</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> so that the <see cref="Task"/> can be canceled</param>
        /// <param name="log">Optional logger for exceptions</param>
        /// <returns>Task that can be awaited</returns>
        /// <exception cref="ArgumentNullException">Thrown when sender or eventArgs is null</exception>
        public static Task FireAsync(this EventHandler eventHandler, object sender, EventArgs eventArgs, CancellationToken cancellationToken, ILog log = null)
        {
            // Same contract as the generic overload: no subscribers means a completed task.
            if (eventHandler == null)
            {
                return Task.CompletedTask;
            }

            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            // Note: We do not want to allow any data returned from the event as we do not want to introduce security issues with sharing data around.
            // Also we do not want to be in a position of having to handle exceptions as in order to wait for response we need to set flag indicating whether the event handler
            // is handling event and individual event handler would need to indicate whether processed or not in e.g. ThreadPool.QueueUserWorkItem and callback add the flag

            try
            {
                // -1 removes the cap on parallelism. Cancelling the token stops handlers that have
                // not started yet, but not those already running.
                var parallelOptions = new ParallelOptions()
                {
                    CancellationToken = cancellationToken,
                    MaxDegreeOfParallelism = -1,
                    TaskScheduler = TaskScheduler.Default
                };

                // Handlers run on a pool thread, and the task never faults because of them.
                return Task.Factory.StartNew(delegate
                {
                    try
                    {
                        var actions = eventHandler.GetInvocationList();
                        // Subscribers run concurrently in no set order. One subscriber's exception
                        // is logged without affecting the rest.
                        Parallel.ForEach(actions, parallelOptions, da =>
                        {
                            try
                            {
                                (da as EventHandler)?.Invoke(sender, eventArgs);
                            }
                            catch (Exception x)
                            {
                                log?.Error(x, "FireAsync - Invocation of Target caused an exception");
                            }
                        });
                    }
                    catch (OperationCanceledException x)
                    {
                        log?.Info("FireAsync - The operation with EventHandler " + eventHandler.GetType().Name + " was canceled via cancellation token");
                        log?.Trace(x);
                    }
                    catch (ObjectDisposedException x)
                    {
                        log?.Error(x, "FireAsync - The CancellationToken associated with EventHandler " + eventHandler.GetType().Name + " was disposed");
                    }
                    catch (AggregateException x)
                    {
                        log?.Error(x, "FireAsync - Exception(s) thrown while invoking the EventHandler " + eventHandler.GetType().Name);
                    }
                    catch (Exception x)
                    {
                        log?.Error(x, "FireAsync - Exception thrown while invoking the EventHandler " + eventHandler.GetType().Name);
                    }
                }, cancellationToken, TaskCreationOptions.None, TaskScheduler.Default);
            }
            catch (ObjectDisposedException ode)
            {
                log?.Error(ode, "FireAsync - The CancellationToken was disposed");
            }
            catch (ArgumentNullException ane)
            {
                log?.Error(ane, "FireAsync - Either action or scheduler is null");
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                log?.Error(aoore, "FireAsync - Invalid value for CreationOptions");
            }
            catch (Exception x)
            {
                log?.Error(x, "FireAsync - Exception firing event");
            }

            // Reached only when scheduling failed. The failure was logged, and the caller sees a
            // normal completion.
            return Task.CompletedTask;
        }
    }
}
