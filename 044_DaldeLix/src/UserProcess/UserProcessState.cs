/*
 * Lifecycle states of a user process, from Unknown through Stopping.
 */
namespace DaldeLix.UserProcess
{
    public enum UserProcessState
    {
        Unknown,
        Starting,
        Running,
        Stopping,
    }
}
