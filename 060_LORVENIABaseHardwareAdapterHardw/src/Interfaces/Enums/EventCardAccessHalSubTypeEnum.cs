using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// Status eines kartenzugriffs, welcher im Zusammenhang eines Ereigniss verwendet wird.
/// </summary>
[DefaultValue(EventCardAccessHalSubTypeEnum.Unknown)]
internal enum EventCardAccessHalSubTypeEnum : uint
{
    /// <summary>
    /// Unbekannter Fehler beim kartenzugriff
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Erfolgreicher Kartenzugriff
    /// </summary>
    Success = 1,

    /// <summary>
    /// Fehler beim Lesen/Schreiben der Karte
    /// </summary>
    ErrorReadWrite = 7,

    /// <summary>
    /// Fehler beim Lesen/Schreiben der Karte mit Exception
    /// </summary>
    ExceptionReadWrite = 8
}
