namespace DaldeLix.Common
{
    /// <summary>
    /// Names the agent publishes to its other processes.
    /// </summary>
    public static class AgentInfo
    {
        /// <summary>
        /// Address of the agent's user service (the IPC endpoint its user processes connect back to).
        /// </summary>
        public static string GetUserServiceAddress(string serviceName)
        {
            return "net.pipe://localhost/" + serviceName + "/UserService";
        }
    }
}
