/*
 * Holds the registry key passed in at construction and exposes it read-only through the settings
 * interface.
 */
namespace DaldeLix.UX.WPF
{
  using Microsoft.Win32;

  internal sealed class FormBuilderSettings : IFormBuilderSettings
  {
    public FormBuilderSettings(RegistryKey externalRegistryPluginKey)
    {
      this.ExternalRegistryPluginKey = externalRegistryPluginKey;
    }

    public RegistryKey ExternalRegistryPluginKey { get; }
  }
}
