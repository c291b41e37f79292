/*
 * Carries one request from the service host to the user process: the request kind, the target
 * plugin and message, two untyped parameters and the host callback that receives the result. It
 * can be built from a UserProcessRequestData, from raw parameters, or from a sync flag.
 * IsDuplicate compares two requests but ignores AgentId and Callback.
 */
using DaldeLix.Common.Services;
using System;

namespace DaldeLix.UserProcess
{
    internal class UserRequestData
    {
        #region Properties

        public UserProcessRequest Request { get; set; }

        public Guid PluginId { get; set; }

        public Guid AgentId { get; set; }

        public int PluginMsg { get; set; }

        public object Param1 { get; set; }

        public object Param2 { get; set; }

        public IUserServiceHost Callback { get; set; }

        #endregion

        #region Constructors

        public UserRequestData()
        {
        }

        public UserRequestData(UserProcessRequest request, UserProcessRequestData requestData, IUserServiceHost callback)
        {
            Request = request;
            Callback = callback;

            // With null requestData, both ids stay Guid.Empty, PluginMsg stays 0 and both
            // parameters stay null.
            if (requestData != null)
            {
                AgentId = requestData.AgentPluginId;
                Param1 = requestData.Param1;
                Param2 = requestData.Param2;
                PluginId = requestData.UserProcessPluginId;
                PluginMsg = requestData.Msg;
            }
        }

        /// <summary>
        /// PluginId, AgentId and PluginMsg are left at their defaults of Guid.Empty and 0.
        /// </summary>
        public UserRequestData(UserProcessRequest request, object param1, object param2, IUserServiceHost callback)
        {
            Request = request;
            Param1 = param1;
            Param2 = param2;
            Callback = callback;
        }

        public UserRequestData(bool bSync, Guid pluginId, Guid agentId, int pluginMsg, object param1, object param2,
                               IUserServiceHost callback)
        {
            PluginId = pluginId;
            AgentId = agentId;
            PluginMsg = pluginMsg;
            // true maps to sync and false to async; the processor handles both kinds in the same
            // way.
            Request = (bSync == true) ? UserProcessRequest.sync : UserProcessRequest.async;
            Param1 = param1;
            Param2 = param2;
            Callback = callback;
        }

        #endregion

        #region Methods

        public bool IsDuplicate(UserRequestData obj)
        {
            if (obj == null) return false;

            if (PluginId != obj.PluginId) return false;

            if (Request != obj.Request) return false;
            if (PluginMsg != obj.PluginMsg) return false;

            // On object operands, these operators compare references. Two separately boxed values
            // of 5 are therefore not duplicates here, even though Equals would match them.
            if (Param1 != obj.Param1 || Param2 != obj.Param2) return false;
            if (Param1 != null && !Param1.Equals(obj.Param1)) return false;
            if (Param2 != null && !Param2.Equals(obj.Param2)) return false;
            return true;
        }

        #endregion
    }
}
