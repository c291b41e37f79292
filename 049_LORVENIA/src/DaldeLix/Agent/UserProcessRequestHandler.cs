using DaldeLix.UserProcess;

namespace DaldeLix.Agent
{
    /// <summary>
    /// Return true if you wish to acceept this request. False if you wish to reject this commond
    /// </summary>
    public delegate bool UserProcessRequestFilter(UserProcessRequest request, UserProcessRequestData requestData);
}
