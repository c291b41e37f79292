/*
 * Exposes the condition-change event, which the CurrentCondition setter raises, and reads the
 * current condition as a completed task.
 */
using System;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.PluginConditions;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    /// <interface cref="IFrameworkPlugin.PluginConditionChangeHandler"/>
    /// <inheritdoc/>
    public event EventHandler? PluginConditionChangeHandler;
    
    /// <interface cref="IFrameworkPlugin.CurrentConditionAsync"/>
    public Task<PluginCondition> CurrentConditionAsync()
    {
        return Task.FromResult(CurrentCondition);
    }
}
