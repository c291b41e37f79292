/*
 * Lists session change reasons; Unknown is 0, the default for an unset SessionChangeInfo.Reason.
 */
namespace DaldeLix.Interfaces
{
    public enum SessionChangeEventType
    {
        Unknown,
        ConsoleConnect,
        ConsoleDisconnect,
        RemoteConnect,
        RemoteDisconnect,
        SessionLogon,
        SessionLogoff,
        SessionLock,
        SessionUnlock,
        SessionRemoteControl
    }
}
