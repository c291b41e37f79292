/*
 * Starts the compile step once the agent signals that notification registration is complete, and
 * ignores every other notification.
 */
using System;
using System.Threading.Tasks;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    /// <interface cref="IReceivesAgentNotifications.OnAgentNotify"/>
    public void OnAgentNotify(AgentNotification code)
    {
        if (code is not AgentNotification.PluginReceivingNotificationRegistrationComplete)
            return;
        
        // Runs on a separate long-running task that is not awaited, so the agent's notification
        // call returns at once.
        Task.Factory.StartNew(async () =>
        {
            await OnAgentStartedAsync(_cts.Token);
        }, _cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
    }
}
