/*
 * Adapts settable delegates to the plugin manager configuration interface. Each interface method
 * forwards to its matching delegate when one is assigned. Otherwise it returns a neutral result:
 * false, null or a new empty list. The create-plugin delegate given to the constructor is kept
 * apart from the settable one that CreatePlugin uses.
 */
namespace DaldeLix.UX.WPF
{
  using System;
  using System.Collections.Generic;
  using DaldeLix.Common;
  using global::DaldeLix.Common;

  internal sealed class FormPluginManagerConfig : IFormPluginManagerConfig
  {
    /// <summary>
    /// A null delegate is rejected here, so IocCreatePluginProc is always set once construction
    /// succeeds.
    /// </summary>
    public FormPluginManagerConfig(DaldeLix.Common.Interfaces.CreatePlugin iocCreatePluginProc)
    {
      Microsoft.Requires.NotNull(iocCreatePluginProc, nameof(iocCreatePluginProc));
      this.IocCreatePluginProc = iocCreatePluginProc;
    }

    public DaldeLix.Common.Interfaces.CreatePlugin CreatePluginProc { get; set; }

    public DaldeLix.Common.Interfaces.AbortCallback AbortCallbackProc { get; set; }

    public DaldeLix.Common.Interfaces.CreatePlugin IocCreatePluginProc { get; private set; }

    public DaldeLix.Common.Interfaces.StartPlugins StartPluginsProc { get; set; }

    public DaldeLix.Common.Interfaces.StartPlugin StartPluginProc { get; set; }

    public DaldeLix.Common.Interfaces.StopPlugin StopPluginProc { get; set; }

    public DaldeLix.Common.Interfaces.StopPlugins StopPluginsProc { get; set; }

    /// <inheritdoc/>
    public bool AbortCallback()
    {
      // Short-circuits to false when no abort delegate is assigned, so a null delegate is never
      // invoked.
      return this.AbortCallbackProc != null && this.AbortCallbackProc();
    }

    /// <inheritdoc/>
    public IFrameworkPlugin CreatePlugin(Type type)
    {
      IFrameworkPlugin ret = null;
      // With no delegate assigned the result stays null, so callers must handle a null plugin.
      if (this.CreatePluginProc != null)
      {
        ret = this.CreatePluginProc(type);
      }

      return ret;
    }

    /// <inheritdoc/>
    public bool StartPlugin(IFrameworkPlugin plugin)
    {
      return this.StartPluginProc != null && this.StartPluginProc(plugin);
    }

    /// <inheritdoc/>
    public List<IFrameworkPlugin> StartPlugins(List<IFrameworkPlugin> plugins)
    {
      if (this.StartPluginsProc != null)
      {
        return this.StartPluginsProc(plugins);
      }

      // Each call returns a fresh empty list rather than null when no delegate is set.
      return [];
    }

    /// <inheritdoc/>
    public bool StopPlugin(IFrameworkPlugin plugin)
    {
      return this.StopPluginProc != null && this.StopPluginProc(plugin);
    }

    /// <inheritdoc/>
    public List<IFrameworkPlugin> StopPlugins(List<IFrameworkPlugin> plugins)
    {
      if (this.StopPluginsProc != null)
      {
        return this.StopPluginsProc(plugins);
      }

      return [];
    }
  }
}
