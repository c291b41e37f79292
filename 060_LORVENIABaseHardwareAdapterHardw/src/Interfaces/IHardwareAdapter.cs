using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System;
using ReaderHal = LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums.ReaderHalTypeEnum;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces
{
    /// <summary>
    /// Entry point for the business layer. HandleEreignis delivers events as typed models, while
    /// IHardwareLibrary handles the native callback with JSON. Callers normally call Start before
    /// using the other members and Stop to release resources.
    /// </summary>
    public interface IHardwareAdapter
    {
        /// <summary>
        /// Starten des Hardwareadapters.
        /// </summary>
        void Start();

        /// <summary>
        /// Beenden des Hardwareadapters und Freigabe der Ressourcen.
        /// </summary>
        void Stop();

        /// <summary>
        /// Lieferung der HAL-Version.
        /// </summary>
        /// <returns>Versionsangaben.</returns>
        HardwareAdapterLibVersionModel GetLibVersion();

        /// <summary>
        /// Neustart der Hardwareadapter-Bibliothek.
        /// </summary>
        void Reset();

        /// <summary>
        /// Setzt eine bestimmte Konfiguration des Hardwareadapters.
        /// </summary>
        /// <typeparam name="T">Datentyp des verwendeten Konfigurationsmodells.</typeparam>
        /// <param name="configurationTypeEnum">Typ der Konfiguration die gesetzt werden soll.</param>
        /// <param name="configurationModel">Daten der Konfiguration die gesetzt werden soll.</param>
        /// <returns>Liefert zurück ob die Konfigurationsdaten erfolgreich gesetzt werden konnten.</returns>
        bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T configurationModel);

        /// <summary>
        /// Lieferung der Konfigurationsdaten anhand des gewünschten Datentyps.
        /// </summary>
        /// <typeparam name="T">Datentyp des gewünschten Konfigurationsmodells.</typeparam>
        /// <param name="configurationTypeEnum">Typ der Konfiguration die geliefert werden soll.</param>
        /// <returns>Konfigurationsmodell mit den gewünschten Konfigurationsdaten.</returns>
        T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum);

        /// <summary>
        /// Liefert eine bestimmte Informationen anhand des gewünschten Datentyps zurück.
        /// </summary>
        /// <typeparam name="T">Datentyp des gewünschten Informationen.</typeparam>
        /// <param name="informationTypeEnum">Informationen-Typ die geliefert werden soll.</param>
        /// <returns>Gewünschte Informationen.</returns>
        T GetInformation<T>(InformationTypeEnum informationTypeEnum);

        /// <summary>
        /// Ausführung des globalen Suchvorgangs für Systemkomponenten.
        /// </summary>
        /// <returns>IDs der gefundenen Systemkomponenten.</returns>
        string[] ScanAllDevice();

        /// <summary>
        /// Initialisierung des globalen Suchvorgangs für Systemkomponenten.
        /// </summary>
        void InitScanAllDevice();

        /// <summary>
        /// Deinitialisierung des globalen Suchvorgangs für Systemkomponenten.
        /// </summary>
        void DeinitScanAllDevice();

        /// <summary>
        /// Definiert die Eventhandler-Behandlung für HAL-Ereignisse.
        /// </summary>
        event Func<EreignisBaseModel, bool> HandleEreignis;

        /// <summary>
        /// Setzt die Parameter für bestimmte Komponenten in die interne Datenstruktur
        /// von SystemConfiguration.cs des HAL's.
        /// </summary>
        /// <param name="hardwareDeviceParameterModel">Parameter für die Komponente</param>
        /// <returns>true...wenn die Parameter erfolgreich gesetzt werden konnten.</returns>
        bool SetHardwareDeviceParameter(HardwareDeviceParameterModel hardwareDeviceParameterModel);

        /// <summary>
        /// Liefert die Informationen welche Komponenten im System verbunden sind und verwendet werden.
        /// </summary>
        /// <returns>Informationen welche Komponenten im System verbunden sind.</returns>
        HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices();

        /// <summary>
        /// Führt den 1:n-Abgleich eines übergebenen fingerprints innerhalb des gesamten Caches durch.
        /// </summary>
        /// <param name="fingerprintJSON">JSON-Daten des gesuchten Fingerabdrucks.</param>
        /// <returns>JSON-Daten der ID welche zum gesuchten Fingerabdruck gehört.</returns>
        string FingerprintMatchCache1ToN(string fingerprintJSON);

        /// <summary>
        /// Liefert ob ein im System ein Fingerabdrucksensor verwendet wird.
        /// </summary>
        /// <returns>Status-Flag ob ein Fingerabdrucksensor im Einsatz ist.</returns>
        bool FingerprintIsSensorConnected();

        /// <summary>
        /// Setzt den Fingerabdrucksensor in den enabled/disabled Zustand. Wenn der Sensor disabled ist, dann ist ein automatisches Lesen
        /// eines Fingerabdrucks nicht möglich.
        /// </summary>
        void FingerprintSetSensorEnable(bool enable);
    }
}
