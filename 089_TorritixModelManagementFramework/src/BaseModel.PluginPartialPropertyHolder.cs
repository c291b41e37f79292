/*
 * Guards the plugin condition. The setter ignores a value that is equal by == to the current one;
 * otherwise it stores the value and raises PluginConditionChangeHandler while holding a lock.
 */
using System.Threading;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Middleware.PluginConditions;
using Torritix.ModelManagement.Framework.Utilities;
using Torritix.ModelManagement.Framework.Utilities.Repository;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;
using System;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PluginUtilities;
public abstract partial class BaseModel
{
    private readonly SemaphoreSlim _pluginConditionLock = new (1, 1);
    private PluginCondition _currentCondition = new PluginStoppedCondition();

    /// <interface cref="IModelPluginCommon.CurrentCondition"/>
    public PluginCondition CurrentCondition
    {
        get => _currentCondition;
        protected set
        {
            // Early exit without the lock; the check is repeated under the lock because another
            // thread may have set the same value meanwhile.
            if (value == _currentCondition)
            {
                return;
            }

            using var _ = _pluginConditionLock.Enter();

            if (value == _currentCondition)
            {
                return;
            }

            _currentCondition = value;
            // Raised inside the lock, so handlers run while concurrent condition changes wait.
            PluginConditionChangeHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
