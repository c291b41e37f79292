/*
 * Serves policy objects from a policy provider, by default the static one, and overlays registry
 * overrides on every object it returns. GetPolicy asks the provider, then uses reflection to walk
 * the policy group's registry key. Values are written to matching properties, and sub keys are
 * descended into for nested policy objects or for collection items matched by name. The group's
 * override method runs afterwards. Provider updates and changes under the watched configuration
 * key both end in RaisePolicyUpdate. InitializePlugin must run first; until then GetPolicy logs an
 * error and returns the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Microsoft.Win32;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Extensions;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Implementations;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy
{
    /// <summary>
    /// The policy every trusted-device plug-in reads (GetPolicyProxy): the policy groups that the
    /// IStaticPolicyExtender plug-ins contribute, merged by the static policy provider, with the registry
    /// overrides of the group (values under Software\Torritix\TrustedDevice\&lt;group sub key&gt;, named by the
    /// policy's RegistryOverride attributes) applied. PolicyUpdate is raised when that registry key changes.
    /// </summary>
    [Plugin(PluginId, PluginName, PluginOrderGroupType.Core, Version = PluginVersion)]
    public class PolicyProxyPlugin : TrustedDevicePluginBase, ITrustedDevicePolicyProxy
    {
        public const string PluginId = "9B01AAD3-86AD-436A-831D-1417850CF421";
        public const string PluginName = "Policy Proxy Plugin";
        public const string PluginVersion = "1.0";
        private const string PluginLogId = "POLICY";

        private readonly object _syncObject = new object();
        /// <summary>
        /// Set once in the constructor; it falls back to NativeRegistryNotify when none is passed
        /// in.
        /// </summary>
        private readonly INativeRegistryNotify _registryNotify;
        /// <summary>
        /// Either passed to the constructor or created in InitializePlugin; StopPlugin closes it
        /// but leaves it assigned.
        /// </summary>
        private IPolicyProvider _provider;
        private IRegistryKey _watchedKey;
        private IRegistryKeyWatcher _watcher;

        public PolicyProxyPlugin(IAgent agent) : this(agent, null, null)
        {
        }

        public PolicyProxyPlugin(IAgent agent, IPolicyProvider provider, INativeRegistryNotify registryNotify)
            : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? PluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = PluginName,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            _provider = provider;
            _registryNotify = registryNotify ?? new NativeRegistryNotify();
        }

        public event GlobalPolicyUpdateEventHandler PolicyUpdate;

        /// <summary>
        /// False until a provider exists.
        /// </summary>
        public bool PolicyAvailable => _provider?.PolicyAvailable ?? false;

        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    // A provider passed to the constructor is kept; only a missing one is
                    // replaced.
                    _provider = _provider ?? new StaticPolicyProvider(LogHelper);
                    // Subscribing before Initialize means an update raised during initialization
                    // is already forwarded.
                    _provider.PolicyUpdate += OnProviderPolicyUpdate;
                    _provider.Initialize(Agent);

                    // The registry overrides live below the agent's configuration key
                    _watchedKey = RegistryAccess.Factory.CreateKey(AgentConfiguration.ConfigRegistryKey, null);
                    // The watcher covers the whole configuration key, so a change in any group's
                    // sub key raises PolicyUpdate.
                    _watcher = new RegistryKeyWatcher(LogHelper, _watchedKey, _registryNotify);
                    _watcher.RegKeyUpdated += OnRegistryKeyUpdated;
                    _watcher.Start();

                    SetManagerState(ManagerState.Started);
                });
            }
        }

        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    SetManagerState(ManagerState.Stopping);
                    _watcher?.Dispose();
                    _watcher = null;
                    _watchedKey?.Dispose();
                    _watchedKey = null;
                    // The provider is unsubscribed and closed but not cleared, so GetPolicy still
                    // reaches it afterwards.
                    if (_provider != null)
                    {
                        _provider.PolicyUpdate -= OnProviderPolicyUpdate;
                        _provider.Close();
                    }
                }, () => SetManagerState(ManagerState.Stopped));
            }
        }

        public T GetPolicy<T>(string policyGroup) where T : IPolicyObject
        {
            // Read once so the null check and the call use the same instance.
            var provider = _provider;
            if (provider == null)
            {
                LogHelper.LogError($"{nameof(GetPolicy)} - No policy provider for {policyGroup}");
                // For a reference type T this is null.
                return default;
            }

            var policy = provider.GetPolicy<T>(policyGroup);
            if (policy != null)
            {
                // Overrides are applied again on every call to whatever object the provider
                // returns.
                ApplyRegistryOverrides(policy);
            }

            return policy;
        }

        public string GetPolicyRaw(string policyGroup, Type policyObjectType = null)
        {
            return _provider?.GetPolicyRaw(policyGroup, policyObjectType);
        }

        /// <summary>
        /// Sets the properties that the group's registry key names (values, and sub keys for nested policy
        /// objects), then runs the group's override method.
        /// </summary>
        private void ApplyRegistryOverrides(IPolicyObject policy)
        {
            try
            {
                // A policy type without the group attribute is returned untouched, and its
                // override method does not run.
                var group = policy.GetAttributeFromObject<RegistryOverrideGroupAttribute>();
                if (group == null)
                {
                    return;
                }

                try
                {
                    // A missing group key is ignored; the override method still runs below.
                    using (var key = RegistryAccess.Factory.OpenKey(AgentConfiguration.ConfigRegistryKey + "\\" + group.SubKeyName))
                    {
                        ApplyKey(policy, key);
                    }
                }
                catch (KeyNotFoundException)
                {
                }

                policy.InvokeOverrideMethod();
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and the policy is returned with the overrides
                // applied so far.
                LogHelper.LogException($"Registry overrides of {policy.GetType().Name} could not be applied", ex);
            }
        }

        private void ApplyKey(IPolicyObject target, IRegistryKey key)
        {
            // Registry values whose names match no property, or match a read-only one, are skipped
            // silently.
            foreach (var value in key.EnumValues())
            {
                var (attribute, property) = target.FindPropertyByValueOrSubKeyName(value.Key);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                var converted = ConvertValue(value.Value, property.PropertyType);
                property.SetValue(target, converted);
                LogHelper.LogInfo($"Policy {target.GetType().Name}.{property.Name} overridden by registry value {value.Key} ({attribute.GetType().Name})");
            }

            // Sub keys are matched against properties by the same name lookup as the values; a sub
            // key matching neither a nested policy object nor an override collection is ignored.
            foreach (var subKeyName in key.GetSubKeyNames())
            {
                var (_, property) = target.FindPropertyByValueOrSubKeyName(subKeyName);
                if (property?.GetValue(target) is IPolicyObject nested)
                {
                    using (var subKey = key.OpenSubKey(subKeyName))
                    {
                        ApplyKey(nested, subKey);
                    }
                }
                else if (property != null && target.IsCollectionOverride(property.Name) && property.GetValue(target) is IEnumerable items)
                {
                    // A collection's items: a sub key per item, named as the item's key property (UseRegistryKeyAsValue)
                    using (var subKey = key.OpenSubKey(subKeyName))
                    {
                        foreach (var item in items.OfType<IPolicyObject>())
                        {
                            var (_, itemKey) = item.FindPropertyByValueOrSubKeyName(RegistryOverridePropertyAttribute.UseRegistryKeyAsValue);
                            // Matching ignores case. For example, an item whose key property is
                            // "Chain1" takes its overrides from a sub key named "CHAIN1". Items
                            // without a sub key keep their values, and sub keys without an item
                            // are ignored.
                            var itemKeyName = subKey.GetSubKeyNames().FirstOrDefault(n => string.Equals(n, itemKey?.GetValue(item) as string, StringComparison.OrdinalIgnoreCase));
                            if (itemKeyName != null)
                            {
                                using (var itemSubKey = subKey.OpenSubKey(itemKeyName))
                                {
                                    ApplyKey(item, itemSubKey);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a raw registry value into the property's type. A string array (multi-string value)
        /// fills a new list of the property type one string at a time, which needs a parameterless
        /// constructor. An enum is parsed from its name ignoring case or converted from its number.
        /// Anything else is kept if already assignable, or otherwise converted with the invariant
        /// culture to the type or its nullable underlying type. For example, "5" for an int?
        /// property becomes 5.
        /// </summary>
        private static object ConvertValue(object value, Type type)
        {
            if (value is string[] strings && type != typeof(string[]) && typeof(IList).IsAssignableFrom(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in strings)
                {
                    list.Add(item);
                }

                return list;
            }

            if (type.IsEnum)
            {
                return value is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, value);
            }

            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Any change under the watched key raises a single update; nothing is compared or re-read
        /// here.
        /// </summary>
        private void OnRegistryKeyUpdated(object sender, RegistryKeyUpdatedEventArgs e)
        {
            LogHelper.LogInfo("Policy registry overrides changed");
            RaisePolicyUpdate();
        }

        private void OnProviderPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
        {
            RaisePolicyUpdate();
        }

        private void RaisePolicyUpdate()
        {
            // Each handler is called on its own, so one that throws is logged and the rest still
            // run; with no subscribers the loop does nothing.
            foreach (var handler in PolicyUpdate?.GetInvocationList().Cast<GlobalPolicyUpdateEventHandler>() ?? Enumerable.Empty<GlobalPolicyUpdateEventHandler>())
            {
                try
                {
                    handler(this, new GlobalPolicyUpdateEventArgs());
                }
                catch (Exception ex)
                {
                    LogHelper.LogException("A policy update handler failed", ex);
                }
            }
        }

        /// <summary>
        /// Unlike StopPlugin, this also disposes the provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _watcher?.Dispose();
                _watchedKey?.Dispose();
                _provider?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
