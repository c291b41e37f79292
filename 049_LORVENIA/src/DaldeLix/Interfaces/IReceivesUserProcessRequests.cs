using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    /// <summary>
    /// Plugin contract called with a request number and parameter when a user-process request
    /// completes.
    /// </summary>
    public interface IReceivesUserProcessRequests : IAgentPlugin, IFrameworkPlugin
    {
        void OnUserProcessRequestComplete(int request, object parm1);
    }
}
