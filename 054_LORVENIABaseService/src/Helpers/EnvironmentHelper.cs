using System;

namespace LORVENIA.Base.Service.Helpers;

/// <summary>
/// Environment variables of the process, e.g. the home directory in 'ctihomedir'.
/// </summary>
public static class EnvironmentHelper
{
    /// <summary>
    /// Returns null when the variable is not set or blank.
    /// </summary>
    public static string? GetEnvironmentVariable(string name)
    {
        var value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }
}
