using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;

namespace RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas;

/// <summary>
/// The rules of a permission check on the values of a profile as the XML holds them: validity dates and times are
/// text, a missing bound is open, a missing priority takes the default that the writer leaves out.
/// </summary>
public static class PruefeBerechtigungHelper
{
    private static readonly string[] _GueltigFormats =
    {
        "yyyy-MM-dd", "yyyy-MM-dd zzz", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss zzz", "yyyy-MM-ddTHH:mm:sszzz",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz"
    };

    /// <summary>
    /// The weekday flag of a DayOfWeek (Sunday = 1, Monday = 2, ... Saturday = 64).
    /// </summary>
    public static EnumWochentage GetAktWochentag(DayOfWeek dayOfWeek)
    {
        return (EnumWochentage)(1 << (int)dayOfWeek);
    }

    /// <summary>
    /// The calendar entry of the day of actualDateTime, or null.
    /// </summary>
    public static Sondertag GetAktuellenSondertag(DateTimeOffset actualDateTime, List<Sondertag> kalender)
    {
        var datum = actualDateTime.DateTime.Date;
        return kalender?.Find(s => ParseGueltig(s.Datum)?.Date == datum);
    }

    /// <summary>
    /// True when akt lies between von and bis (both inclusive; a bound given as a date alone covers that whole day, a
    /// missing bound is open). Values with an offset are compared in local time.
    /// </summary>
    public static bool IsAktDateTimeInGueltigInterval(string akt, string von, string bis)
    {
        var aktDateTime = ParseGueltig(akt) ?? throw new FormatException($"'{akt}' is no date");
        if (!string.IsNullOrWhiteSpace(von) && aktDateTime < ParseGueltig(von))
            return false;
        if (!string.IsNullOrWhiteSpace(bis))
        {
            var bisDateTime = ParseGueltig(bis);
            if (bis.Trim().Length <= "yyyy-MM-dd".Length)
                bisDateTime = bisDateTime?.AddDays(1).AddTicks(-1);
            if (aktDateTime > bisDateTime)
                return false;
        }
        return true;
    }

    /// <summary>
    /// True when the time of day lies in [von, bis); von defaults to 00:00, bis to 24:00.
    /// </summary>
    public static bool IsAktUhrzeitInUhrzeitInterval(TimeSpan aktUhrzeit, string von, string bis)
    {
        var vonZeit = string.IsNullOrWhiteSpace(von) ? TimeSpan.Zero : ParseZeit(von);
        var bisZeit = string.IsNullOrWhiteSpace(bis) ? TimeSpan.FromDays(1) : ParseZeit(bis);
        return aktUhrzeit >= vonZeit && aktUhrzeit < bisZeit;
    }

    /// <summary>
    /// The same for a time of day given as "HH:mm:ss" or "HH:mm".
    /// </summary>
    public static bool IsAktUhrzeitInUhrzeitInterval(string aktUhrzeit, string von, string bis)
    {
        return IsAktUhrzeitInUhrzeitInterval(TimeSpan.Parse(aktUhrzeit, CultureInfo.InvariantCulture), von, bis);
    }

    /// <summary>
    /// The priority of a person rule: its RegelPrio, else 100 for a ban and 10 for a grant.
    /// </summary>
    public static int GetRegelPrioPerson(int? regelPrio, bool istVerbot)
    {
        return regelPrio ?? (istVerbot ? 100 : 10);
    }

    /// <summary>
    /// The priority of an entrance rule: its RegelPrio, else 1000 for Dauerfreigabe, 10000 for Dauersperrung, 0 else.
    /// </summary>
    public static int GetRegelPrioEingang(int? regelPrio, EnumBetriebsmodus betriebsmodus)
    {
        return regelPrio ?? betriebsmodus switch
        {
            EnumBetriebsmodus.Dauerfreigabe => 1000,
            EnumBetriebsmodus.Dauersperrung => 10000,
            _ => 0
        };
    }

    /// <summary>
    /// True when one of the media has exactly this key (case is ignored) and the type asked for (a medium without Typ
    /// is a Transponder; no type asked for matches every type).
    /// </summary>
    public static bool CheckIdentMediumKey(List<IdentMedium> identMedien, string key, EnumIdentMediumTyp? typ = null)
    {
        return identMedien != null && key != null
            && identMedien.Any(im => IsTyp(im, typ) && string.Equals(im.Key, key, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// True when one of the media of the type asked for has a key with * (any characters) or ? (one character) that
    /// matches the key, for example "0x78??" matches "0x7827".
    /// </summary>
    public static bool CheckIfWildard(List<IdentMedium> identMedien, string key, EnumIdentMediumTyp? typ = null)
    {
        return identMedien != null && key != null
            && identMedien.Any(im => IsTyp(im, typ) && im.Key != null && (im.Key.Contains('*') || im.Key.Contains('?'))
                && Regex.IsMatch(key, "^" + Regex.Escape(im.Key).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                    RegexOptions.IgnoreCase));
    }

    private static bool IsTyp(IdentMedium identMedium, EnumIdentMediumTyp? typ)
    {
        return typ == null || (identMedium.Typ ?? EnumIdentMediumTyp.Transponder) == typ;
    }

    private static TimeSpan ParseZeit(string zeit)
    {
        return zeit == "24:00" ? TimeSpan.FromDays(1) : TimeSpan.ParseExact(zeit, "hh\\:mm", CultureInfo.InvariantCulture);
    }

    private static DateTime? ParseGueltig(string gueltig)
    {
        if (string.IsNullOrWhiteSpace(gueltig))
            return null;
        if (DateTimeOffset.TryParseExact(gueltig.Trim(), _GueltigFormats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var value)
            || DateTimeOffset.TryParse(gueltig, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out value))
            return value.LocalDateTime;
        return null;
    }
}
