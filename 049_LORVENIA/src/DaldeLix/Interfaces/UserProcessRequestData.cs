using System;

namespace DaldeLix.Interfaces
{
    /// <summary>
    /// Provides a way for an ISA agent plugin to send various UserProcessRequest data.
    /// </summary>
    public class UserProcessRequestData
    {
        public int Msg { get; set; }

        public object Param1 { get; set; }

        public object Param2 { get; set; }

        /// <summary>
        /// This is the GUID of the plugin to send the request to. A plugin is responsible
        /// for deciding whether it needs to do anything with this request.
        /// </summary>
        public Guid UserProcessPluginId { get; set; }
        /// <summary>
        /// this gets auto-populated by the receiving code. This is here to give a way for a plugin to know how/where to send data back to the requesting plugin.
        /// </summary>
        public Guid AgentPluginId { get; set; }

        /// <summary>
        /// Leaves Msg at 0, Param1 and Param2 null, and both Guids at Guid.Empty.
        /// </summary>
        public UserProcessRequestData()
        {
        }

        /// <summary>
        /// Chains to the five-argument constructor with Guid.Empty, so AgentPluginId stays empty
        /// unless it is set later.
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

        public override string ToString()
        {
            // Leaves out Param1 and Param2, so their contents never appear through this method.
            // Example: "Msg=5 From=<agent guid> To=<plugin guid>".
            return $"Msg={Msg} From={AgentPluginId} To={UserProcessPluginId}";
        }
    }

    /// <summary>
    /// Used in the SetUserProcessRequestFilter() function.  Allows the App/UI to intercept requests
    /// and take appropriate action.
    /// </summary>
    public delegate bool UserProcessRequestFilter(UserProcessRequest request, UserProcessRequestData requestData);

    /// <summary>
    /// Delegate used by IAgentUserServiceHost.OnPluginRequestCompleteProc.
    /// </summary>
    public delegate void OnPluginRequestCompleteHandler(Guid pluginId, int pluginMsg, object parm1);
}
