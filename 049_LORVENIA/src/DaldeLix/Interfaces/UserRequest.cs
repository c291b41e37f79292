/*
 * Lists user-facing requests; numbering starts at 1, so the default 0 matches none of them.
 */
namespace DaldeLix.Interfaces
{
    public enum UserRequest
    {
        RequestReboot = 1,
        RequestShutdown,
        CancelReboot,
        DisplayMessageBox,
        DisplayToasterMsg,
        CloseMessageBox,
        LockScreen
    }
}
