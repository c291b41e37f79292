namespace DaldeLix.Common
{
    /// <summary>
    /// Used by Agent to add a implement a class that will facilitate the events management process.
    /// 
    /// Relegates the dependency on Microsoft MSMQ for events.
    /// </summary>
    public interface IEventManager
    {
        /// <summary>
        /// Raise an event and allow registered delegates to respond to this call
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="sender">The sender or null</param>
        /// <param name="e">The args</param>
        /// <param name="log">Log object to append event notes</param>
        void RaiseEvent(string eventName, object sender, EventManagerArgs e, ILog log = null);

        /// <summary>
        /// Register for a specific event
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="handler">The event handler to be invoked when the event is fired</param>
        void RegisterForEvent(string eventName, EventManagerHandler handler);

        /// <summary>
        /// Unregister event.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="handler">The event handler to be removed from the specified event</param>
        void UnregisterForEvent(string eventName, EventManagerHandler handler);
    }
}
