/*
 * Pairs a required page plugin with an optional string parameter. The constructor rejects a null
 * plugin, but the properties stay settable.
 */
namespace DaldeLix.UX.WPF
{
  public sealed class PrioritizedShowPlugin
  {
    public PrioritizedShowPlugin(IConsolePagePlugin plugin, string parameter = null)
    {
      Microsoft.Requires.NotNull(plugin, nameof(plugin));
      this.Plugin = plugin;
      Parameter = parameter;
    }

    public IConsolePagePlugin Plugin { get; set; }

    public string Parameter { get; set; }
  }
}
