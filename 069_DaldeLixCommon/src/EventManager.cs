/*
 * Keeps a registry of named events, each holding a multicast handler, and lets code subscribe,
 * unsubscribe and raise them by name. All list access happens under one lock, but handlers run
 * after the lock is released, from a snapshot of the invocation list. A handler can therefore
 * register or unregister without deadlocking, and such changes take effect on the next raise. A
 * handler's exception is logged, and the remaining handlers still run.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace DaldeLix.Common
{
    public class EventManager : IEventManager
    {
        private class EventEntry
        {
            public string? Name;
            public EventManagerHandler? Handler;
        }

        /// <summary>
        /// Searched linearly by name; entries are added on first use and never removed, even after
        /// their last handler is unsubscribed.
        /// </summary>
        private readonly List<EventEntry> events;
        private readonly object lockObj;

        public EventManager()
        {
            lockObj = new object();
            events = new List<EventEntry>();
        }

        public void RaiseEvent(string eventName, object? sender, EventManagerArgs e, ILog? log = null)
        {
            Delegate[]? invocationList = null;

            lock (lockObj)
            {
                // Raising an unknown name creates an empty entry, so the list also grows with
                // events nobody subscribed to.
                var entry = GetEvent(eventName);
                if (entry.Handler != null)
                {
                    // Every handler receives the same args object with EventName set.
                    e.EventName = entry.Name;
                    invocationList = entry.Handler.GetInvocationList();
                }
            }

            if (invocationList != null)
            {
                foreach (var d in invocationList)
                {
                    if (d is EventManagerHandler handler)
                    {
                        try
                        {
                            handler(sender, e);
                        }
                        catch (Exception exception)
                        {
                            // The log is optional; when it is null, failures are dropped silently.
                            log?.Error("exception occurred for event \"{0}\" : message is \"{1}\"", eventName, exception.Message);
                            log?.Error("  delegate method is \"{0}\"", d.Method.ToString());
                        }
                    }
                }
            }
        }

        [SupportedOSPlatform("windows")]
        [ExcludeFromCodeCoverage]
        [Obsolete("Use alternate RaiseEvent method")]
        public void RaiseEvent(Log log, string eventName, object sender, EventManagerArgs e)
        {
            RaiseEvent(eventName, sender, e, log);
        }

        public void RegisterForEvent(string eventName, EventManagerHandler handler)
        {
            lock (lockObj)
            {
                var entry = GetEvent(eventName);
                entry.Handler += handler;
            }
        }

        public void UnregisterForEvent(string eventName, EventManagerHandler handler)
        {
            lock (lockObj)
            {
                // Unlike raising or registering, unregistering an unknown name does not create an
                // entry.
                var i = FindEventIndex(eventName);
                if (i != -1)
                {
                    var entry = events[i];
                    if (entry.Handler != null)
                    {
                        // Removing a handler that is not subscribed leaves the delegate unchanged;
                        // when the last one is removed, Handler becomes null.
                        entry.Handler -= handler;
                    }
                }
            }
        }

        // *** Internal Helpers

        private int FindEventIndex(string eventName)
        {
            for (var i = 0; i < events.Count; i++)
            {
                if (events[i].Name == eventName)
                    return i;
            }
            return -1;
        }

        private EventEntry GetEvent(string eventName)
        {
            var i = FindEventIndex(eventName);
            if (i == -1)
            {
                // create event if not defined
                var e = new EventEntry();
                e.Name = eventName;

#pragma warning disable CA2000 // Dispose objects before losing scope
                events.Add(e);
#pragma warning restore CA2000 // Dispose objects before losing scope

                i = events.Count - 1;
            }
            return events[i];
        }
    }
}
