/*
 * Timer abstraction: Start with an interval, Stop, and an Elapsed event.
 */
namespace DaldeLix.UX.WPF
{
    using System;

    public interface IDispatcherTimerWrapper
    {
        event EventHandler? Elapsed;

        void Start(TimeSpan interval);

        void Stop();
    }
}
