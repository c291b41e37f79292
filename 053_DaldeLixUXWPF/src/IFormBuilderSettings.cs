/*
 * Internal setting that gives an optional registry key for external plugins.
 */
namespace DaldeLix.UX.WPF
{
    using Microsoft.Win32;

    internal interface IFormBuilderSettings
    {
        RegistryKey? ExternalRegistryPluginKey { get; }
    }
}
