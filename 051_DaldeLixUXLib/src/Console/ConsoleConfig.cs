/*
 * Holds the settings a console host fills in before calling ConsoleApp.Run. The constructor sets
 * every string to a non-null value, and the plugin-related settings get working defaults. The
 * icons, images and certificate hashes start as null, and the plugin loader type keeps its enum
 * default.
 */
using DaldeLix.Common;
using DaldeLix.Common.Factories;
using System.Drawing;

namespace DaldeLix.UXLib.Console;

public class ConsoleConfig
{
    private string? productDisplayName;

    public Icon? AppIcon { get; set; }

    public Image? MastheadAppIcon { get; set; }

    public Image? SplashScreenAppIcon { get; set; }

    public string CompanyName { get; set; }

    public string ProductName { get; set; }

    public string ProductDisplayName
    {
        get
        {
            // The fallback is re-checked on every read, so ProductName set after construction
            // still shows through while no display name is given.
            if (!string.IsNullOrEmpty(productDisplayName))
            {
                return productDisplayName;
            }
            return ProductName;
        }
        set => productDisplayName = value;
    }

    public string ServiceName { get; set; }

    public string FooterText { get; set; }

    public string HeaderText { get; set; }

    public string HelpFileWindowName { get; set; }

    public LogFile.RolloverScheme LogFileScheme { get; set; }

    public string PluginRegistryKeyName { get; set; }

    public string SplashScreenText { get; set; }

    public string[]? PluginWildcards { get; set; }

    public byte[][]? ValidCertificateHashes { get; set; }

    public string WindowText { get; set; }

    public PluginValidationSchema PluginValidationSchema { get; set; }

    public PluginLoaderType ConsolePluginLoaderType { get; set; }

    public ConsoleConfig(string? companyName = null)
    {
        // A null or empty companyName becomes "Torritix".
        CompanyName = (string.IsNullOrEmpty(companyName) ? "Torritix" : companyName);
        // Built once from CompanyName, e.g. "Torritix.*.Console.Plugins*.dll". Changing
        // CompanyName later does not update it.
        PluginWildcards = new string[1] { CompanyName + ".*.Console.Plugins*.dll" };
        ProductName = string.Empty;
        // Assigning empty here, rather than leaving null, still keeps the fallback to ProductName
        // active.
        ProductDisplayName = string.Empty;
        ServiceName = string.Empty;
        FooterText = string.Empty;
        HeaderText = string.Empty;
        HelpFileWindowName = string.Empty;
        // The default key name does not depend on CompanyName or ProductName.
        PluginRegistryKeyName = "ConsolePlugins";
        SplashScreenText = string.Empty;
        WindowText = string.Empty;
        LogFileScheme = LogFile.RolloverScheme.SingleDaily;
        // By default, plugins that fail validation are still allowed.
        PluginValidationSchema = PluginValidationSchema.AllowInvalid;
    }
}
