using DaldeLix.Common;

namespace DaldeLix.UserProcess
{
    /// <summary>
    /// User Process Plugin interface
    /// </summary>
    public interface IUserProcessPlugin : IFrameworkPlugin
    {
        /// <summary>
        /// Called by the Agent when it has a request it would like to make on the User Process
        /// </summary>
        /// <param name="request">Request details</param>
        object OnAgentRequestReceived(int request, object param1, object param2);
    }
}
