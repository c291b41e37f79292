/*
 * Wraps a PrioritizedShowPlugin with its priority so that a list of elements sorts ascending by
 * priority.
 */
namespace DaldeLix.UX.WPF
{
  using System;

  internal sealed class PrioritizedShowPluginElement : IComparable<PrioritizedShowPluginElement>
  {
    public PrioritizedShowPluginElement(PrioritizedShowPlugin plugin, int priority)
    {
      this.Plugin = plugin;
      this.Priority = priority;
    }

    public PrioritizedShowPlugin Plugin { get; set; }

    public int Priority { get; set; }

    /// <summary>
    /// A null other sorts before this element. Otherwise the order is the plain integer comparison
    /// of the two priorities.
    /// </summary>
    public int CompareTo(PrioritizedShowPluginElement other)
    {
      if (other == null)
      {
        return 1;
      }

      return this.Priority.CompareTo(other.Priority);
    }
  }
}
