namespace DaldeLix.Common
{
    using System;
    using System.Threading.Tasks;
    using DaldeLix.Common.PluginConditions;

    /// <summary>
    /// A plugin whose start can be held back until reported conditions clear.
    /// </summary>
    public interface IFrameworkPluginConditionNotification
    {
        /// <summary>
        /// This event should be invoked when conditions have changed.
        /// </summary>
        event EventHandler PluginConditionChangeHandler;

        /// <summary>
        /// This method is called when startup delay expires to get current conditions that 
        /// may prevent plugin from starting.
        /// </summary>
        /// <returns>Plugin conditions meant to suspend start.</returns>
        Task<PluginCondition> CurrentConditionAsync();
    }
}
