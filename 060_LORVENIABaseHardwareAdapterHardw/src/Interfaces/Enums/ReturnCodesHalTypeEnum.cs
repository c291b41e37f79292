namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// Definiert die möglichen Rückgabecodes des HAL, die als unsigned 32-bit Werte zurückgegeben werden.
/// </summary>
public enum ReturnCodesHalTypeEnum
    {
        /// <summary>
        /// Because values are passed as unsigned 32-bit numbers, Unknown (-1) arrives as
        /// 4294967295. Implicit values run from Error = 0 up to ErrorLoadFrontend = 10. The
        /// explicit 20 and 32 leave gaps, and new codes must not land on existing numbers.
        /// </summary>
        Unknown = -1,
        Error,
        Success,
        Reserved,                       // Reserviert. Wurde früher verwendet
        ErrorDeviceNotExists,           // Gerät existiert nicht
        ErrorDeviceNotActive,           // Gerät vorhanden aber nicht aktiv
        Timeout,                        // Zeitüberschreitung der Funktion
        ErrorJsonData,                  // Fehler, beim konvertieren der übergebenen JSON-Daten in entsprechende Strukturen
        ErrorReadWriteCard,             // Fehler, beim Lesen oder Schreiben auf/von der Karte
        ErrorRead,                      // Fehler, beim Einlesen des Fingerabdrucks
        ErrorLoadFrontend,              // Fehler, beim Laden der Frontend-JavaScript Seite

        /// <summary>
        /// ErrorSetParameterBusDevice follows implicitly and is 21.
        /// </summary>
        ErrorLoginBusDevice=20,         // Fehler beim Anmelden am BusDevice
        ErrorSetParameterBusDevice,     // Fehler beim Parametrieren des BusDevice

        ErrorLoadFingerprintLibrary=32, // Fehler, beim Starten der Cache-Match oder Fingerabdruck Lib
    }
