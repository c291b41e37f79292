/*
 * Keeps a priority-ordered list of pages waiting to be shown on the home page. Enqueue adds an
 * element and re-sorts the list, Dequeue takes the head, and Remove deletes a matching entry. Each
 * successful change raises QueueChanged through AsyncFireAndForget while the lock is still held.
 * Exceptions inside these operations are logged as warnings and swallowed, so callers see a no-op,
 * false or null instead.
 */
namespace DaldeLix.UX.WPF
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using DaldeLix.Common;
  using DaldeLix.Common.Extensions;

  internal sealed class HomePagePluginPrioritization : IHomePagePluginPrioritization, IHomePagePluginPrioritizationInternal
  {
    private const string LogId = "PriorityPlugin";
    private readonly ILog log;
    /// <summary>
    /// Static, so every instance of this class takes the same lock even though each instance has
    /// its own list.
    /// </summary>
    private static readonly object _pluginListLock = new object();

    private readonly List<PrioritizedShowPluginElement> _pluginsToShowList = [];

    public event EventHandler QueueChanged;

    public HomePagePluginPrioritization(ILogFactory uXFormLogCreator)
    {
      Microsoft.Requires.NotNull(uXFormLogCreator, nameof(uXFormLogCreator));
      this.log = uXFormLogCreator.CreateLogger(HomePagePluginPrioritization.LogId, typeof(HomePagePluginPrioritization));
      this.log?.Info($"Created {nameof(HomePagePluginPrioritization)}");
    }

    public int PriorityQueueCount
    {
      get
      {
        return this._pluginsToShowList.Count;
      }
    }

    /// <inheritdoc/>
    public void Enqueue(PrioritizedShowPlugin plugin, int priority)
    {
      // A null plugin is logged and ignored rather than thrown.
      if (plugin == null)
      {
        this.log?.Info($"{nameof(Enqueue)} - Plugin is null");
        return;
      }

      try
      {
        lock (HomePagePluginPrioritization._pluginListLock)
        {
          var newPriorityPlugin = new PrioritizedShowPluginElement(plugin, priority);
          this.log?.Info($"{nameof(Enqueue)} - {nameof(PrioritizedShowPluginElement)}.{nameof(PrioritizedShowPluginElement.Plugin)}.{nameof(PrioritizedShowPluginElement.Plugin.Plugin)}={newPriorityPlugin.Plugin.Plugin} {nameof(PrioritizedShowPluginElement)}.{nameof(PrioritizedShowPluginElement.Priority)}={newPriorityPlugin.Priority}");
          this._pluginsToShowList.Add(newPriorityPlugin);
          // Sorting by PrioritizedShowPluginElement.CompareTo puts the smallest Priority first.
          // Enqueuing priorities 5, 1, 3 leaves 1, 3, 5, so Dequeue returns the priority-1 plugin.
          // List.Sort is not stable, so the order among equal priorities is not kept.
          this._pluginsToShowList.Sort();
          this.QueueChanged?.AsyncFireAndForget(this, EventArgs.Empty, CancellationToken.None, null);
        }
      }
      catch (Exception ex)
      {
        this.log?.Warning(ex, $"{nameof(Enqueue)} - Exception attempting to Enqueue");
      }
    }

    /// <inheritdoc/>
    public bool Remove(PrioritizedShowPlugin plugin, int priority)
    {
      if (plugin == null)
      {
        this.log?.Info($"{nameof(Remove)} - Plugin is null, cant remove");
        return false;
      }

      try
      {
        lock (HomePagePluginPrioritization._pluginListLock)
        {
          // Matches the wrapper object by reference and the priority exactly. Only the first match
          // is removed, even if the same pair was enqueued twice.
          var plugToRemove = this._pluginsToShowList.FirstOrDefault(x => x.Plugin == plugin && x.Priority == priority);
          if (plugToRemove != null)
          {
            this._pluginsToShowList.Remove(plugToRemove);
            this.QueueChanged?.AsyncFireAndForget(this, EventArgs.Empty, CancellationToken.None, null);
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        this.log?.Warning(ex, $"{nameof(Remove)} - Exception attempting to Remove");
      }

      return false;
    }

    /// <inheritdoc/>
    public PrioritizedShowPlugin Dequeue()
    {
      // An empty list returns null without taking the lock.
      if (this._pluginsToShowList.Count == 0)
      {
        this.log?.Info($"{nameof(Dequeue)} - List is empty");
        return null;
      }

      try
      {
        lock (HomePagePluginPrioritization._pluginListLock)
        {
          var nextPlugin = this._pluginsToShowList.First();
          if (nextPlugin != null)
          {
            this._pluginsToShowList.Remove(nextPlugin);
            this.log?.Info($"{nameof(Dequeue)} - {nameof(PrioritizedShowPluginElement)}.{nameof(PrioritizedShowPluginElement.Plugin)}.{nameof(PrioritizedShowPluginElement.Plugin.Plugin)}={nextPlugin.Plugin.Plugin} {nameof(PrioritizedShowPluginElement)}.{nameof(PrioritizedShowPluginElement.Priority)}={nextPlugin.Priority}");
            return nextPlugin.Plugin;
          }
        }
      }
      catch (Exception ex)
      {
        this.log?.Warning(ex, $"{nameof(Dequeue)} - Exception attempting to Dequeue");
      }

      return null;
    }

    /// <summary>
    /// Returns the live backing list, not a copy, and does not take the lock.
    /// </summary>
    internal List<PrioritizedShowPluginElement> GetPluginsToShowList()
    {
      return this._pluginsToShowList;
    }
  }
}
