namespace DaldeLix.UX.WPF.Console
{
    using System;
    using System.Text.Json;
    using DaldeLix.Common;

    /// <summary>
    /// The page a console start asks for: the plug-in, the parameter handed to it and its priority on the home
    /// page.
    /// </summary>
    public sealed class ShowPluginCommand
    {
        public ShowPluginCommand(Guid pluginId, string pluginParameter, int? pluginPriority)
        {
            PluginId = pluginId;
            PluginParameter = pluginParameter ?? string.Empty;
            PluginPriority = pluginPriority;
        }

        public Guid PluginId { get; }

        public string PluginParameter { get; }

        public int? PluginPriority { get; }
    }

    /// <summary>
    /// Reads the encoded start argument of the console: a protocol URI ("scheme:" with an optional "//") whose
    /// rest is the URL-encoded JSON of a WindowHelper.PLUGIN_DATA, the entries a running console receives with
    /// ShowPluginAndParameter (StartingPlugin, StartingPluginParameter, StartingPluginPriority).
    /// </summary>
    internal static class ProtocolStringParser
    {
        public static ShowPluginCommand ParseShowPluginCommand(string protocolString, ILog log)
        {
            try
            {
                int colon = protocolString.IndexOf(':');
                if (colon < 0)
                {
                    log?.Error("ParseShowPluginCommand - the argument is no protocol string");
                    return null;
                }

                string json = Uri.UnescapeDataString(protocolString.Substring(colon + 1).TrimStart('/').TrimEnd('/'));
                var data = JsonSerializer.Deserialize<WindowHelper.PLUGIN_DATA>(json);
                Guid? pluginId = null;
                string parameter = string.Empty;
                int? priority = null;
                foreach (var entry in data.PluginParameterData ?? new System.Collections.Generic.List<WindowHelper.PLUGIN_PARAMETER_DATA>())
                {
                    switch (entry.Name)
                    {
                        case ConsoleWindowConstants.StartingPlugin:
                            pluginId = Guid.TryParse(entry.Data, out var id) ? id : (Guid?)null;
                            break;
                        case ConsoleWindowConstants.StartingPluginParameter:
                            parameter = PluginParameterParser.ExtractPluginParameter(entry.Data, log);
                            break;
                        case ConsoleWindowConstants.StartingPluginPriority:
                            priority = int.TryParse(entry.Data, out var value) ? value : (int?)null;
                            break;
                    }
                }

                if (pluginId == null)
                {
                    log?.Error("ParseShowPluginCommand - no valid StartingPlugin in the protocol string");
                    return null;
                }

                return new ShowPluginCommand(pluginId.Value, parameter, priority);
            }
            catch (Exception ex) when (ex is JsonException || ex is ArgumentException || ex is UriFormatException)
            {
                log?.Error(ex, "ParseShowPluginCommand - the protocol string cannot be read");
                return null;
            }
        }
    }
}
