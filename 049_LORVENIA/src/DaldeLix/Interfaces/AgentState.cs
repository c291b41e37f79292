/*
 * Lifecycle states of an agent; None is 0, the default value.
 */
namespace DaldeLix.Interfaces
{
    public enum AgentState
    {
        None,
        Created,
        Starting,
        Started,
        Stopping,
        Stopped
    }
}
