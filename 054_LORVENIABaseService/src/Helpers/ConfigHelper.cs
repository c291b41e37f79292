using System;
using System.IO;
using Microsoft.Extensions.Configuration;

namespace LORVENIA.Base.Service.Helpers;

/// <summary>
/// Reads single values of the application settings (appsettings.json beside the program, overridden
/// by environment variables such as AppSettings__MaxLogfileDays).
/// </summary>
public static class ConfigHelper
{
    private static IConfiguration _Configuration;

    /// <summary>
    /// The host may hand in its own configuration; otherwise it is built on first use.
    /// </summary>
    public static IConfiguration Configuration
    {
        get => _Configuration ??= new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true)
            .AddEnvironmentVariables()
            .Build();
        set => _Configuration = value;
    }

    /// <summary>
    /// Returns the value of <paramref name="key"/> in <paramref name="section"/>, or null when it is not set.
    /// </summary>
    public static string? GetConfigValue(string key, string section)
    {
        if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));

        return string.IsNullOrWhiteSpace(section) ? Configuration[key] : Configuration.GetSection(section)[key];
    }
}
