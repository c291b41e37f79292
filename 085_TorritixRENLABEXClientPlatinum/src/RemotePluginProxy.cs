using DaldeLix.Common;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.RENLABEX.Client.Platinum
{
    /// <summary>
    /// Represents <see cref="RemotePluginProxy"/> remote plugin.
    /// </summary>
    public class RemotePluginProxy : DispatchProxy
    {
        private const int ConditionCheckInterval = 1000;

        // Target plugin properties
        private Type _pluginType;

        // Framework Instance properties
        private IAgent _agent;

        // Service Properties
        private IFrameworkPlugin _service;
        private DaldeLix.Common.PluginConditions.PluginCondition _serviceState;

        /// <summary>
        /// Gets or sets the timeout for waiting for the service initialization.
        /// </summary>
        public TimeSpan InitializationTimeout { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Gets or sets the timeout for waiting for the service to become available.
        /// </summary>
        public TimeSpan AvailabilityTimeout { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Creates an instance of <see cref="RemotePluginProxy"/> for the specified remote plugin.
        /// </summary>
        /// <typeparam name="TService">
        /// The type of remote plugin to create a proxy instance for, must inherit <see cref="IFrameworkPlugin"/>.
        /// </typeparam>
        /// <param name="agent">
        /// The instance of <see cref="IAgent"/>.
        /// </param>
        internal static TService Create<TService>(IAgent agent) where TService : IFrameworkPlugin
        {
            // DispatchProxy builds the instance as a subclass of RemotePluginProxy that implements
            // TService, so this cast always succeeds and gives access to the private fields.
            TService serviceProxy = Create<TService, RemotePluginProxy>();
            RemotePluginProxy proxy = serviceProxy as RemotePluginProxy;

            // Subscribe to PluginsStarted event
            agent.PluginManager.PluginsStarted += proxy.PluginManager_PluginsStarted;
            // The type and agent are assigned after the event subscription, so a PluginsStarted
            // raised in between would hit a null _pluginType; the catch in the handler swallows
            // that exception.
            proxy._pluginType = typeof(TService);
            proxy._agent = agent;

            // Initialize the target plugin service instance state
            proxy._service = agent.PluginManager.FindPluginByType<TService>(PluginResolution.ReturnNullWhenNotFound);
            if (proxy._service is IFrameworkPluginConditionNotification state)
            {
                state.PluginConditionChangeHandler += proxy.Condition_PluginConditionChangeHandler;
                proxy.Condition_PluginConditionChangeHandler(proxy, EventArgs.Empty);
            }

            return serviceProxy;
        }

        /// <summary>
        /// Checks the validity of the request and handles the request to the implementation assembly ’dynamically‘.
        /// </summary>
        /// <param name="targetMethod">
        /// The <see cref="MethodInfo"/> representing the method being invoked.
        /// </param>
        /// <param name="args">
        /// The arguments to pass to the method invocation.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// If the request is not sent because target plugin is not started or not available.
        /// </exception>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // Extracting cancellation token from method arguments
            var ct = args?.OfType<CancellationToken>().LastOrDefault() ?? default;

            // Conditional way to go further if the call is just a notification interface
            if (targetMethod.DeclaringType == typeof(IFrameworkPluginConditionNotification) && _service == null)
            {
                // Notification calls made before the plugin is resolved get a default value (null,
                // a completed Task or a default Task result) instead of an exception.
                return GetDefaultReturnValue(targetMethod.ReturnType);
            }

            // Go through the validation of service availability
            if (targetMethod.DeclaringType != typeof(IFrameworkPluginConditionNotification))
            {
                // Blocks the calling thread for up to InitializationTimeout plus
                // AvailabilityTimeout (20 seconds by default) while polling;
                // notification-interface calls skip this wait.
                ValidateAsync(ct).ConfigureAwait(false).GetAwaiter().GetResult();
            }

            // Reflection
            try
            {
                // If the notification branch is skipped and _service is still null, this call
                // would target null; validation above prevents that for every other interface.
                return targetMethod.Invoke(_service, args);
            }
            catch (TargetInvocationException tie)
            {
                // Unwraps reflection's wrapper so callers see the plugin's own exception type,
                // though rethrowing this way loses the original stack trace.
                throw tie.InnerException ?? tie;
            }
        }

        /// <summary>
        /// Validates that the target plugin service instance is initialized and available.
        /// </summary>
        /// <param name="ct">
        /// A cancellation token to observe while waiting for the task to complete.
        /// </param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        private async Task ValidateAsync(CancellationToken ct)
        {
            // Both waits run in sequence with separate timeouts, so the running check only starts
            // once an instance exists.
            if (!await WaitForConditionAsync(InitializationTimeout, () => _service != null, ct).ConfigureAwait(false))
            {
                throw new InvalidOperationException("Service not initialized.");
            }

            if (!await WaitForConditionAsync(AvailabilityTimeout, () => _serviceState is PluginRunningCondition, ct).ConfigureAwait(false))
            {
                throw new InvalidOperationException("Service not available.");
            }
        }

        /// <summary>
        /// Waits for a specified condition to be met within a given timeout period.
        /// </summary>
        /// <param name="timeout">
        /// The maximum period of time to wait for the condition to be met.
        /// </param>
        /// <param name="condition">
        /// A function that returns a boolean indicating whether the condition has been met.
        /// </param>
        /// <param name="ct">
        /// A cancellation token to observe while waiting for the task to complete.
        /// </param>
        /// <returns>
        /// A task that represents the asynchronous operation, the target value 'true' if the condition was met within the timeout
        /// period or the target value 'false' if the condition was not met or if the operation timed out.
        /// </returns>
        private async Task<bool> WaitForConditionAsync(TimeSpan timeout, Func<bool> condition, CancellationToken ct)
        {
            // The fast path avoids creating a linked token source when the condition already
            // holds.
            if (condition())
            {
                return true;
            }

            using var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            // The linked source ends the wait on either the caller's cancellation or the timeout,
            // and the two are not distinguished: both return false, so a cancelled caller gets
            // InvalidOperationException rather than OperationCanceledException.
            timeoutCts.CancelAfter(timeout);
            try
            {
                while (true)
                {
                    timeoutCts.Token.ThrowIfCancellationRequested();
                    if (condition())
                    {
                        return true;
                    }

                    // The condition is polled once per second, so a state change can be noticed up
                    // to a second late, and a timeout below one second allows only the initial
                    // checks.
                    await Task.Delay(ConditionCheckInterval, timeoutCts.Token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Handles the event triggered when plugins have started.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// A <see cref="PluginsStartedEventArgs"/> that contains the event data.
        /// </param>
        private async void PluginManager_PluginsStarted(object sender, PluginsStartedEventArgs e)
        {
            // An async void handler must not throw, or the exception would escape to the
            // synchronization context; every failure here is swallowed and the cached state stays
            // as it was.
            try
            {
                // Only a start event that includes a plugin assignable to the proxied type
                // refreshes the cached service; all other start events are ignored.
                if (e == null || e.ChangedPlugins == null || !e.ChangedPlugins.Any() || !e.ChangedPlugins.Any(plugin => _pluginType.IsAssignableFrom(plugin.GetType())))
                {
                    return;
                }

                // Update target plugin service instance if plugin has started
                _service = _agent.PluginManager.FindPluginByType(_pluginType, PluginResolution.ReturnNullWhenNotFound);

                if (_service is IFrameworkPluginConditionNotification state)
                {
                    // Each matching start event adds another subscription to the same handler, so
                    // repeated starts cause duplicate condition refreshes.
                    state.PluginConditionChangeHandler += Condition_PluginConditionChangeHandler;

                    // Update target plugin service instance state if successful
                    _serviceState = await state.CurrentConditionAsync().ConfigureAwait(false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles event triggered when plugin state has been changed.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private async void Condition_PluginConditionChangeHandler(object sender, EventArgs e)
        {
            try
            {
                if (!(_service is IFrameworkPluginConditionNotification state))
                {
                    return;
                }

                // The condition is re-read from the service rather than from the event args, so
                // the cache reflects the plugin's current condition.
                _serviceState = await state.CurrentConditionAsync().ConfigureAwait(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the default return value for a given return type.
        /// </summary>
        /// <param name="returnType">
        /// The type for which to get the default return value.
        /// </param>
        /// <returns>
        /// An object representing the default return value for the specified type.
        /// </returns>
        private static object GetDefaultReturnValue(Type returnType)
        {
            // Handle void return type
            if (returnType == typeof(void))
            {
                return null;
            }

            // Handle Task return type
            if (returnType == typeof(Task))
            {
                return Task.CompletedTask;
            }

            // Handle generic Task<T> return types
            if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
            {
                Type resultType = returnType.GetGenericArguments()[0];
                // For example, Task<int> yields a completed task holding 0 and Task<string> yields
                // one holding null.
                var defaultResult = resultType.IsValueType ? Activator.CreateInstance(resultType) : null;
                return typeof(Task).GetMethod(nameof(Task.FromResult))
                                   .MakeGenericMethod(resultType)
                                   .Invoke(null, new object[] { defaultResult });
            }

            // Handle value types directly like ints, floats, etc.
            if (returnType.IsValueType)
            {
                return Activator.CreateInstance(returnType);
            }

            // For all other reference types, just return null
            return null;
        }
    }
}
