/*
 * Exposes an IModelProxy as an IModelPlugin: each plugin call is forwarded unchanged to the proxy,
 * and the PluginConditionChangeHandler event is built on the proxy's condition subscription. Each
 * added handler is wrapped in an observer that raises it with empty event args whenever a
 * condition arrives. A dictionary guarded by one lock maps each handler to its placeholder
 * observer or, once subscribed, to the proxy's subscription, so that removal can dispose it.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware;

public class ModelProxyAdapter : IModelPlugin
{
    private readonly IModelProxy _modelProxy;

    // Additional quick adapter for handling the PluginConditionChangeHandler event
    public event EventHandler? PluginConditionChangeHandler
    {
        add
        {
            if (value == null)
                return;

            // Subscribing is asynchronous, so the observer is recorded first; a remove that
            // arrives before the proxy answers then finds and drops this entry.
            var observer = new ConditionObserver(value, this);
            lock (_subscriptionLock)
            {
                // The observer stands in for the subscription until it is available.
                _subscriptions[value] = observer;
            }
            // Explicitly ignore the returned Task
            _ = Task.Run(async () => {
                try {
                    var subscription = await _modelProxy.SubscribeAsync(observer);
                    lock (_subscriptionLock)
                    {
                        // The subscription is kept only if this handler still maps to this very
                        // observer; if the handler was removed meanwhile, or added again with a
                        // newer observer, the subscription is disposed at once. Delegates compare
                        // by target and method, so adding the same handler twice replaces the
                        // first entry, and the first subscription ends up disposed.
                        if (_subscriptions.TryGetValue(value, out var current) && ReferenceEquals(current, observer))
                            _subscriptions[value] = subscription;
                        else
                            subscription.Dispose();
                    }
                } catch (Exception e) {
                    // On failure the handler stays mapped to its placeholder observer and is never
                    // raised.
                    Console.WriteLine("Failed to subscribe to plugin condition changes: " + e.Message);
                }
            });
        }
        remove
        {
            if (value == null)
                return;

            lock (_subscriptionLock)
            {
                // The stored value may still be the placeholder, whose Dispose only suppresses
                // finalization; the pending subscription is then disposed by the add path.
                if (_subscriptions.TryGetValue(value, out var subscription))
                {
                    subscription.Dispose();
                    _subscriptions.Remove(value);
                }
            }
        }
    }

    // Dictionary to track subscriptions per event handler
    private readonly Dictionary<EventHandler, IDisposable> _subscriptions = new Dictionary<EventHandler, IDisposable>();
    // Lock object for thread safety
    private readonly object _subscriptionLock = new object();

    // Adapter class to bridge between IAsyncObserver<PluginCondition> and EventHandler
    private class ConditionObserver : IAsyncObserver<DaldeLix.Common.PluginConditions.PluginCondition>, IDisposable
    {
        private readonly EventHandler _handler;
        private readonly object _sender;

        public ConditionObserver(EventHandler handler, object sender)
        {
            _handler = handler;
            _sender = sender;
        }

        /// <summary>
        /// The condition value itself is discarded, and completion and errors from the proxy are
        /// ignored.
        /// </summary>
        public Task OnNextAsync(DaldeLix.Common.PluginConditions.PluginCondition value)
        {
            _handler?.Invoke(_sender, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public Task OnCompletedAsync()
        {
            return Task.CompletedTask;
        }

        public Task OnErrorAsync(Exception error)
        {
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    public ModelProxyAdapter(IModelProxy modelProxy)
    {
        _modelProxy =modelProxy ?? throw new ArgumentNullException(nameof(modelProxy));
    }

    public Task<Version> GetCoreVersionAsync(CancellationToken ct) =>
        _modelProxy.GetCoreVersionAsync(ct);

    public Task InitializeAsync(CancellationToken ct) =>
        _modelProxy.InitializeAsync(ct);

    public Task UninitializeAsync(CancellationToken ct) =>
        _modelProxy.UninitializeAsync(ct);

    public ValueTask<IDisposable> SubscribeAsync(IAsyncObserver<DaldeLix.Common.PluginConditions.PluginCondition> observer) =>
        _modelProxy.SubscribeAsync(observer);

    public Task RunJobAsync(IJob job, CancellationToken ct) =>
        _modelProxy.RunJobAsync(job, ct);

    public ValueTask CancelRunningJobsAsync(CancellationToken ct) =>
        _modelProxy.CancelRunningJobsAsync(ct);

    public ValueTask<ModelPluginInfo> GetModelPluginInfoAsync(CancellationToken ct) =>
        _modelProxy.GetModelPluginInfoAsync(ct);

    public ValueTask<IReadOnlyList<ConstraintId>> GetConstraintsAsync(CancellationToken ct) =>
        _modelProxy.GetConstraintsAsync(ct);

    public ValueTask<IConstraintValue> GetConstraintValueAsync(ConstraintId constraintId, CancellationToken ct) =>
        _modelProxy.GetConstraintValueAsync(constraintId, ct);

    public Task<DaldeLix.Common.PluginConditions.PluginCondition> CurrentConditionAsync() =>
        _modelProxy.CurrentConditionAsync();
}
