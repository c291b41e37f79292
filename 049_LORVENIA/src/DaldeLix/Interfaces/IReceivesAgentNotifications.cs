/*
 * Plugin contract for receiving agent notifications, one AgentNotification code per call.
 */
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    public interface IReceivesAgentNotifications : IAgentPlugin, IFrameworkPlugin
    {
        void OnAgentNotify(AgentNotification code);
    }
}
