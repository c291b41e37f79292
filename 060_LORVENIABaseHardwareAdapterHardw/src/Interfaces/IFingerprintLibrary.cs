using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using System.Runtime.InteropServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;

/// <summary>
/// Interface für Interopservices-Aufruf vom HAL zu den Implementationen für Zugriff auf Fingerprint-Ressources.
/// </summary>
public interface IFingerprintLibrary
{
    /// <summary>
    /// Startet die Treiber-Komponenten zum Verwenden des Fingerabdrucklesers.
    /// </summary>
    /// <param name="pathToSerial">Angabe des seriellen Ports (z.B. "COM7")</param>
    /// <returns>Statuscode.</returns>
    ReturnCodesHalTypeEnum Start(
        string pathToSerial
    );

    /// <summary>
    /// Beendet die Funktionalität der Fingerabdruckleser Komponente im Treiber
    /// </summary>
    /// <returns>Statuscode.</returns>
    ReturnCodesHalTypeEnum Stop();

    /// <summary>
    /// Überprüft ob zwei übergebene Fingerabdrucke gegeneinander passend sind.
    /// </summary>
    ReturnCodesFingerprintEnum Match(
        string json1,
        string json2
    );

    /// <summary>
    /// Setzt den Callback welcher für den Leser
    /// verwendet wird.
    /// </summary>
    /// <param name="CB_FingerprintReaded">Callbackfunktion welche bei aufruf im HAL uns einen JSON-Daten in den Anwendungscode übergibt.</param>
    void SetFingerReadedCallback([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFingerprintFingerReaded CB_FingerprintReaded);

    /// <summary>
    /// Setzt das Callback wieder auf den initialen Zustand.
    /// </summary>
    void UnsetFingerReadedCallback();
    /// <summary>
    /// Switches the sensor's automatic reading on or off.
    /// </summary>
    void SetSensorEnable(bool enabled);

    /// <summary>
    /// Searches the whole match cache for the given fingerprint and returns the result as JSON.
    /// </summary>
    string CacheMatch1ToN(string fingerprintJSON);

    /// <summary>
    /// Empties the match cache. Entries must be added again before a 1:N match can succeed.
    /// </summary>
    void ClearFingerprintCache();

    /// <summary>
    /// Stores a fingerprint under an identifier for later CacheMatch1ToN lookups.
    /// </summary>
    ReturnCodesHalTypeEnum AddFingerprintToCache(string identifier, string fingerprintJSON);

    ReturnCodesHalTypeEnum ResetConfigurationToRENBETIXDefault();

    /// <summary>
    /// Liefert zurück ob der Fingerabdrucksensor derzeit am Gerät vorhanden ist.
    /// </summary>
    /// <returns>Liefert ob der Fingerabdrucksensor vorhanden ist.</returns>
    bool IsFingerprintSensorConnected();

    /// <summary>
    /// Gibt den Versionsstring der aktuellen Treiberkomponente zurück.
    /// </summary>
    /// <returns>Versionsstring.</returns>
    string GetLibraryVersion();

    /// <summary>
    /// Passes a configuration model of any type to the driver. The result reports whether it was
    /// accepted.
    /// </summary>
    ReturnCodesHalTypeEnum SetConfiguration<T>(T configurationModel);
}
