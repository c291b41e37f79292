/*
 * Internal queue side: Dequeue returns the next entry or null, with a count and a change event.
 */
namespace DaldeLix.UX.WPF
{
    using System;

    internal interface IHomePagePluginPrioritizationInternal
    {
        event EventHandler? QueueChanged;

        PrioritizedShowPlugin? Dequeue();

        int PriorityQueueCount { get; }
    }
}
