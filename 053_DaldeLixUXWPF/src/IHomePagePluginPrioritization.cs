/*
 * Adds or removes prioritized show-plugin entries under a given priority.
 */
namespace DaldeLix.UX.WPF
{
    public interface IHomePagePluginPrioritization
    {
        void Enqueue(PrioritizedShowPlugin plugin, int priority);

        bool Remove(PrioritizedShowPlugin plugin, int priority);
    }
}
