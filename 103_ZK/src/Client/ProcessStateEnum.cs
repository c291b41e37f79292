/*
 * Process lifecycle states, and Unknown is the zero default.
 */
namespace ZK.Client
{
    public enum ProcessStateEnum
    {
        Unknown,
        Created, 
        Running,
        Succeeded,
        Failed
    }
}
