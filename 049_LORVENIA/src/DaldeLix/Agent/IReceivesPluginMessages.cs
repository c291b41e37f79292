namespace DaldeLix.Agent
{
    /// <summary>
    /// Interface an agent plugin must implement in order to send messages to it with Agent.SendAgentPluginMessage
    /// </summary>
    public interface IReceivesPluginMessages : IAgentPlugin
    {
        /// <summary>
        /// Called when a message is sent to this plugin with Agent.SendAgentPluginMessage
        /// </summary>
        /// <param name="msg">Numeric id for the message</param>
        /// <param name="o1">Generic parameter, varies</param>
        object OnAgentPluginMessage(int msg, object o1);
    }
}
