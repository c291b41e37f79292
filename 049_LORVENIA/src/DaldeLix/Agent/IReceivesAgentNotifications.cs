using DaldeLix.Common;

namespace DaldeLix.Agent
{
    /// <summary>
    /// IAgentPlugin already derives from IFrameworkPlugin, so listing it again adds no members.
    /// </summary>
    public interface IReceivesAgentNotifications : IAgentPlugin, IFrameworkPlugin
    {
        /// <summary>
        /// Called by the Agent when an agent notification occurs
        /// </summary>
        /// <param name="code">Notification code</param>
        void OnAgentNotify(AgentNotification code);
    }
}
