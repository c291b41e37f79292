using DaldeLix.UserProcess;
using DaldeLix.Common;

namespace DaldeLix.Agent
{
    /// <summary>
    /// Interface agent plugin implements in order to receive async UserProcessRequests from the UserProcess.
    /// Allows plugins to make a request from the Agent to the UserProcess and then get notified when it's done as an async message, instead of having to
    /// wait for the result.
    /// </summary>
    public interface IReceivesUserProcessRequests : IAgentPlugin
    {
        /// <summary>
        /// Called by the UserProcess when a result has been returned for a request.
        /// NOTE - this call will happen in-context of the receipt of this message and block other messages until completed...
        /// </summary>
        /// <param name="request">Request id</param>
        /// <param name="parm1">parm1 passed in the original request</param>
        void OnUserProcessRequestComplete(int request, object parm1);
    }
}
