/*
 * Recovery choices after a failure: do nothing, restart the service or reboot the computer.
 */
namespace DaldeLix.Common
{
    public enum FailureAction
    {
        None,
        RestartService,
        RebootComputer
    }
}
