using System.Globalization;

namespace RENBETIX.Extensions.BerechtigungsProfil;

public static class Consts
{
    /// <summary>
    /// Culture of the "G" TimeSpan text of Berechtigungsgueltigkeit.Dauer, the same for writing and reading.
    /// </summary>
    public static readonly CultureInfo TimeSpanFormatStringCulture = CultureInfo.InvariantCulture;
}
