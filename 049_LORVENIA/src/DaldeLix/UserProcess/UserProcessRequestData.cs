using System;

namespace DaldeLix.UserProcess
{
    public class UserProcessRequestData
    {
        public int Msg;   // Pass about whatever you want
        public object Param1;
        public object Param2;
        public Guid UserProcessPluginId;    // GUID of the plugin in User Process that you want to receive the data
        public Guid AgentPluginId;          // GUID of the plugin in the Agent (returned message is sent to plugin with this GUID)

        public UserProcessRequestData()
        {
        }

        /// <summary>
        /// Leaves AgentPluginId as Guid.Empty, so no agent plugin is named to receive a returned
        /// message; use the five-argument overload when a reply must reach a specific agent plugin.
        /// </summary>
        public UserProcessRequestData(Guid userProcessPluginId, int msg, object param1 = null, object param2 = null)
            : this(userProcessPluginId, msg, param1, param2, Guid.Empty)
        {
        }

        public UserProcessRequestData(Guid userProcessPluginId, int msg, object param1, object param2, Guid agentPluginId)
        {
            UserProcessPluginId = userProcessPluginId;
            Msg = msg;
            Param1 = param1;
            Param2 = param2;
            AgentPluginId = agentPluginId;
        }
        
    }
}
