using AutoMapper;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

namespace LORVENIA.Zeiterfassungscontroller.Service.Configuration;

/// <summary>
///     Mapping-Definitionen für den Service
/// </summary>
public static partial class MapConfig
{
    /// <summary>
    /// Liste der Buchungswert-Bezeichnungen aus einem ZTEventModel ermitteln
    /// </summary>
    /// <param name="src">ZTEventModel welches konvertiert werden soll</param>
    private static List<string> MapBuchungValuesV2ToValuesOrder(ZTEventModel src)
    {
        // Keeps the EventValuesV2 order and any duplicate names; null source or list gives null.
        return src?.EventValuesV2?.Select(e => e.BuchungValue.Name).ToList();
    }

    /// <summary>
    /// Dictionary mit NewValues aus einem ZTEventModel ermitteln
    /// </summary>
    /// <param name="src">ZTEventModel welches konvertiert werden soll</param>
    private static Dictionary<string, string> MapBuchungValuesV2ToValues(ZTEventModel src)
    {
        // ToDictionary throws when two event values share a BuchungValue name. Null source or null
        // EventValuesV2 gives null, not an empty dictionary.
        return src?.EventValuesV2?.ToDictionary(x => x.BuchungValue.Name, x => x.Value);
    }

    /// <summary>
    /// Mappt einen Enum-Wert für die Helligkeitseinstellung der Terminaldisplays auf einen Byte-Wert für den entsprechenden TerminalBefehl
    /// </summary>
    /// <param name="enumDisplayBrightness">Helligkeitseinstellung der Terminaldisplays als Enum-Wert</param>
    /// <param name="displayBrightnessOffsetPercent">Offset für die theoretische Helligkeit als Prozentwert (Der Wert wird im Mapping um den Prozentwert nach oben oder nach unten korrigiert)</param>
    /// <returns>Helligkeitseinstellung der Terminaldisplays als Byte-Wert</returns>
    public static int MapDisplayBrightness(EnumDisplayBrightness enumDisplayBrightness, int displayBrightnessOffsetPercent)
    {
        var minValue = 0; //default
        var maxValue = 90; //default

        // Unlisted enum values fall back to the same level as DIMMED_LOW. ALWAYS_OFF starts at
        // zero, so no offset can raise it.
        var newBrightness = enumDisplayBrightness switch
        {
            EnumDisplayBrightness.ALWAYS_OFF => minValue
            , EnumDisplayBrightness.DIMMED_HIGH => 28
            , EnumDisplayBrightness.DIMMED_LOW => 45
            , EnumDisplayBrightness.DIMMED_MEDIUM => 75
            , _ => 45
        };

        // Integer math truncates toward zero: 45 with +10 percent adds 4 to give 49, with -10
        // percent subtracts 4 to give 41. Offsets of -100 or lower reach zero or below and are
        // clamped.
        newBrightness += (newBrightness * displayBrightnessOffsetPercent) / 100;
        // Clamp to 0..90 after the offset, so 75 with +50 percent (112) becomes 90 and any level
        // stays in range whatever the offset.
        newBrightness = Math.Max(minValue, newBrightness);
        newBrightness = Math.Min(maxValue, newBrightness);

        return newBrightness;
    }

    /// <summary>
    /// Beim Zeiterfassungsevent zeitstempelDTO einen Datetime-Object setzten, wenn Zeitstempel verfügbar ist. Sonst zeitstempel nutzen
    /// </summary>
    private static DateTimeOffset MapEventZeitstempel(DateTime zeitstempel, DateTimeOffset? zeitstempelDTO)
    {
        if (zeitstempelDTO != null) return zeitstempelDTO.Value;

        // WORKAROUND, sonst DateTimeOffset UTC-Zeitstempel auf lokale Zeitzone konvertiert wird
        if (zeitstempel.Kind == DateTimeKind.Unspecified)
            zeitstempel = DateTime.SpecifyKind(zeitstempel, DateTimeKind.Utc);
        // Kind is Utc here or was Local already; a Utc value gets offset zero, a Local value keeps
        // the machine's current offset.
        return new DateTimeOffset(zeitstempel);
    }
}
