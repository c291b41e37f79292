namespace DaldeLix.Interfaces
{
    //
    // Summary:
    //     Implement this interface for classes wishing to receive basic power status change
    //     events.
    public interface ISystemEventsPropagator
    {
        //
        // Summary:
        //     Handles system session change messages
        void OnSessionChange(AgentEvents.SessionChangeInfo sessionChangeInfo);

        //
        // Summary:
        //     Monitors broadcast messages for low battery, sleep and suspend
        void OnPowerEvent(PowerBroadcastStatusChange powerBroadcastStatusChange);

        //
        // Summary:
        //     Indicates the computer is shutting down.
        void OnShutdown();
    }
}
