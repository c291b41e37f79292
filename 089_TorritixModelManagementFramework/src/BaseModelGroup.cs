/*
 * Base class for a plugin that groups model proxies. The constructor reads the PluginAttribute on
 * the concrete subclass to build its plugin info. It then scans that subclass's assembly for types
 * marked ProxyObjectAttribute and builds each one through a static CreateMultiple(IAgent) or
 * Create(IAgent) method. Lookups by PluginId query each proxy's ModelPluginInfo. Lifecycle calls
 * move CurrentCondition from stopped to started, then to initialized after the AgentStarted
 * notification, back to stopped on stop, or to an error condition when a step fails. Each change
 * raises PluginConditionChangeHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;

namespace Torritix.ModelManagement.Framework.PluginUtilities
{
    public class BaseModelGroup : IModelPluginGroup, IFrameworkPluginConditionNotification, IAgentPlugin, IFrameworkPlugin, IReceivesAgentNotifications
    {
        private readonly AgentPluginInfo _agentPluginInfo;

        protected IAgent _agent { get; private init; }

        protected ILog Log { get; private init; }

        public PluginCondition CurrentCondition
        {
            get => _currentCondition;
            protected set
            {
                // Fast path without the lock. Conditions are compared by reference, so assigning a
                // new instance of the same condition type still counts as a change and raises the
                // event.
                if (ReferenceEquals(value, _currentCondition))
                {
                    return;
                }

                using (_pluginConditionLock.Enter(CancellationToken.None))
                {
                    // Checked again inside the lock, because another thread may have stored this
                    // same instance while this thread waited.
                    if (ReferenceEquals(value, _currentCondition))
                    {
                        return;
                    }

                    _currentCondition = value;
                    // The handler runs inside the lock scope, so subscribers see each change one
                    // at a time, in the order the changes were stored.
                    PluginConditionChangeHandler?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private readonly List<IModelProxy> _proxies = new List<IModelProxy>();
        private readonly SemaphoreSlim _pluginConditionLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// The group starts out stopped until OnStartPlugin succeeds.
        /// </summary>
        private PluginCondition _currentCondition = new PluginStoppedCondition();
        /// <summary>
        /// Its token is passed to the background task started by OnAgentNotify.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        protected BaseModelGroup(IAgent agent, string logId = null)
        {
            _agent = agent;
            Type groupType = GetType();
            Log = _agent.CreateLogger(logId ?? groupType.Name, groupType);

            // A subclass without PluginAttribute cannot be constructed. Guid.Parse also throws if
            // the attribute's Id is not a valid GUID.
            PluginAttribute pluginAttribute = groupType.GetCustomAttribute<PluginAttribute>()
                ?? throw new InvalidOperationException("The model group is not marked with a PluginAttribute");

            _agentPluginInfo = new AgentPluginInfo
            {
                PluginGuid = Guid.Parse(pluginAttribute.Id),
                PluginVersion = pluginAttribute.Version,
                PluginName = pluginAttribute.Name,
                PluginDescription = pluginAttribute.Description,
                PluginEnabled = true
            };

            // GetType() returns the subclass, so proxies are found in the subclass's assembly
            // rather than this base class's assembly.
            var proxyTypes = groupType.Assembly.GetTypes()
                .Select(t => (Type: t, Attribute: t.GetCustomAttribute<BaseModelProxy.ProxyObjectAttribute>()))
                .Where(x => x.Attribute != null);

            foreach (var (proxyType, _) in proxyTypes)
            {
                if (!proxyType.IsAssignableTo(typeof(IModelProxy)))
                {
                    throw new InvalidOperationException($"The type {proxyType.FullName} is marked with ProxyObjectAttribute but does not implement IModelProxy");
                }

                // Only a public static method taking exactly one IAgent matches. When
                // CreateMultiple exists it takes precedence, and Create is never consulted.
                MethodInfo createMultiple = proxyType.GetMethod("CreateMultiple", BindingFlags.Static | BindingFlags.Public, null, new[] { typeof(IAgent) }, null);
                if (createMultiple != null)
                {
                    // A null return fails this type test as well, so it throws rather than adding
                    // nothing.
                    if (createMultiple.Invoke(null, new object[] { _agent }) is IEnumerable<IModelProxy> created)
                    {
                        _proxies.AddRange(created);
                    }
                    else
                    {
                        throw new InvalidOperationException($"Failed to create multiple proxies from {proxyType.FullName}. Return type was not IEnumerable.");
                    }
                }
                else
                {
                    MethodInfo create = proxyType.GetMethod("Create", BindingFlags.Static | BindingFlags.Public, null, new[] { typeof(IAgent) }, null);
                    if (create == null)
                    {
                        throw new InvalidOperationException("Proxy " + proxyType.FullName + " does not define a static Create(IAgent agent) or CreateMultiple(IAgent agent) method");
                    }

                    // The single-Create path also requires the proxy type to implement
                    // IProxyCreate<T> closed over itself.
                    Type createInterface = typeof(BaseModelProxy.IProxyCreate<>).MakeGenericType(proxyType);
                    if (!proxyType.IsAssignableTo(createInterface))
                    {
                        throw new InvalidOperationException($"The type {proxyType.FullName} is marked with ProxyObjectAttribute but does not implement {createInterface.FullName} or a 'CreateMultiple' equivalent.");
                    }

                    if (!(create.Invoke(null, new object[] { _agent }) is IModelProxy proxy))
                    {
                        throw new InvalidOperationException("Failed to create a single proxy from " + proxyType.FullName);
                    }

                    _proxies.Add(proxy);
                }
            }
        }

        /// <summary>
        /// All proxies are asked concurrently. Distinct collapses shared ids, so two proxies
        /// reporting the same PluginId yield one entry.
        /// </summary>
        public virtual async Task<List<PluginId>> GetModelProxyIdsAsync(CancellationToken ct)
        {
            ModelPluginInfo[] infos = await Task.WhenAll(
                _proxies.Select(p => p.GetModelPluginInfoAsync(ct).AsTask()).ToList());

            return infos.Select(r => r.PluginId).Distinct().ToList();
        }

        public virtual async Task<IModelProxy> GetModelProxiesAsync(PluginId pluginId, CancellationToken ct)
        {
            // Proxies are queried one after another in construction order. The first match wins,
            // so a duplicate PluginId always resolves to the earlier proxy.
            foreach (IModelProxy proxy in _proxies)
            {
                if ((await proxy.GetModelPluginInfoAsync(ct)).PluginId == pluginId)
                {
                    return proxy;
                }
            }

            throw new KeyNotFoundException($"No model proxy found for PluginId {pluginId}");
        }

        private async Task OnAgentStartedAsync(CancellationToken ct)
        {
            try
            {
                ct.ThrowIfCancellationRequested();
                // Forces the rest of the method to run as a continuation instead of synchronously
                // inside the caller.
                await Task.Yield();
                CurrentCondition = new ModelInitializedCondition();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An exception occurred during OnAgentStartedAsync");
                // The failure is recorded only in CurrentCondition and the log; nothing is
                // rethrown to the caller.
                CurrentCondition = new ModelErrorCondition();
            }
        }

        public event EventHandler PluginConditionChangeHandler;

        public AgentPluginInfo GetAgentPluginInfo()
        {
            return _agentPluginInfo;
        }

        protected virtual void PluginStarting()
        {
        }

        public void OnStartPlugin()
        {
            try
            {
                PluginStarting();
                // If the PluginStarting hook throws, the condition becomes an error, and the
                // exception is rethrown to the host.
                CurrentCondition = new PluginStartedCondition();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "A failure occurred during OnStartPlugin");
                CurrentCondition = new ModelErrorCondition();
                throw;
            }
        }

        public void OnAgentNotify(AgentNotification code)
        {
            // Every notification other than AgentStarted is ignored.
            if (code != AgentNotification.AgentStarted)
            {
                return;
            }

            // StartNew with an async lambda returns a Task<Task>, and neither task is awaited.
            // OnAgentNotify returns at once, and the outcome is visible only through
            // CurrentCondition.
            Task.Factory.StartNew(
                async () => await OnAgentStartedAsync(_cts.Token),
                _cts.Token,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default);
        }

        protected virtual void PluginStopping()
        {
        }

        /// <summary>
        /// Mirrors OnStartPlugin. A failing PluginStopping hook leaves the condition in error, not
        /// stopped, and rethrows.
        /// </summary>
        public virtual void OnStopPlugin()
        {
            try
            {
                PluginStopping();
                CurrentCondition = new PluginStoppedCondition();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "A failure occurred during OnStopPlugin");
                CurrentCondition = new ModelErrorCondition();
                throw;
            }
        }

        public Task<PluginCondition> CurrentConditionAsync()
        {
            // Returns an already completed task that holds the condition at the moment of the
            // call.
            return Task.FromResult(CurrentCondition);
        }

        public Task<Version> GetCoreVersionAsync(CancellationToken ct)
        {
            // Reports the version of the assembly that defines IModelInterface. It throws
            // InvalidProgramException if that assembly has no version.
            return Task.FromResult(typeof(IModelInterface).Assembly.GetName().Version ?? throw new InvalidProgramException());
        }
    }
}
