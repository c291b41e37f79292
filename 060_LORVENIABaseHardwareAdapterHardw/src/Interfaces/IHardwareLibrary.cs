using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System.Runtime.CompilerServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;

/// <summary>
/// Interface für die Interopservices-Aufrufe vom HAL zum Hardware-Adapter
/// </summary>
public interface IHardwareLibrary
{
    /// <summary>
    /// Setzt den Callback-Handler, der aufgerufen wird im Falle, dass im HAL-Layer ein
    /// Ereignis eintritt. Hier ist der Event-Handler im Hardwareadapter gemeint und nicht
    /// der Eevnt-Handler beim Empfangen in der Businessschicht.
    /// </summary>
    /// <param name="CB_HandleEreignis">Zu setzender Callback für Reaktion auf Ereignisse</param>
    void SetCallBackFkt_HandleEreignis(CallbackHandleEreignis CB_HandleEreignis);

    /// <summary>
    /// Aufheben des Callbacks, der im Falle eines Ereignisses ausgelöst wird.
    /// </summary>
    /// <param name="CB_HandleEreignis">Callbackfunktion die entfernt werden soll.</param>
    void UnSetCallBackFkt_HandleEreignis(CallbackHandleEreignis CB_HandleEreignis);

    /// <summary>
    /// Methode, die für den Empfang von JSON-Daten im Falle eines
    /// eventbasierten Empfangs von Daten verwendet wird.
    /// </summary>
    /// <param name="jsonEreignis">Das empfangene Ereignis</param>
    /// <returns>ModellZum Transport des HAL-Ereignises</returns>
    EventHalModel? AddHardwareEreignis(string jsonEreignis);

    /// <summary>
    /// Starten aller Module wie Puffer, Buverwaltung, Geräteerkennung usw..
    /// </summary>
    /// <param name="moduleConfigurationModel">Konfigurationsmodell zum Starten der Module.</param>
    /// <returns>Liefert ob die Module erfolgreich gestartet werden konnten.</returns>
    ReturnCodesHalTypeEnum StartModules(
        ModuleConfigurationHalModel moduleConfigurationModel
    );

    /// <summary>
    /// Ausführung aller Module wie Puffer, Buverwaltung, Geräteerkennung usw..
    /// </summary>
    /// <returns>Liefert ob die Module erfolgreich gestoppt werden konnten.</returns>
    ReturnCodesHalTypeEnum StopModules();

    /// <summary>
    /// Reports the current ModuleStateHalModel of the modules started with StartModules.
    /// </summary>
    ModuleStateHalModel GetStateStartModules();

    /// <summary>
    /// Hardware information for the devices on the bus with number iBusNr.
    /// </summary>
    BusInfoHalModel GetHWInfoBusDevices(
        int iBusNr
    );

    ControllerInfoHalModel GetHWInfoController();

    /// <summary>
    /// Runtime state, with the type T chosen to match the requested information type.
    /// </summary>
    T GetStateRuntime<T>(InformationTypeEnum statusRuntimeTypeEnum);

    string GetHardwareLibraryVersion();

    /// <summary>
    /// Runs the action set, such as enabling or disabling a port, on bus devices.
    /// </summary>
    ReturnCodesHalTypeEnum ExecAktionBusDevices(
        ActionSetHalModel actionSetHalModel
    );

    bool ResetAllBusDevices();

    /// <summary>
    /// Takes the card access parameters as JSON and returns the card data as a string.
    /// </summary>
    string ReadCardData_Desfire(int iBusNr, int ipResult, string cJsonCardAccessData);

    ReturnCodesHalTypeEnum WriteCardData_Desfire(int iBusNr, MifareDesfireCardDataHalModel mifareDesfireCardDataModel);

    /// <summary>
    /// Writes a configuration. Whether it was applied is reported through the return code, not an
    /// exception.
    /// </summary>
    ReturnCodesHalTypeEnum SetConfiguration<T>(KonfigurationTypeEnum iConfigurationTyp, T configurationModel);
    T GetConfiguration<T>(KonfigurationTypeEnum iConfigurationTyp);
    /// <summary>
    /// Sets one property of the frontend page by name and value.
    /// </summary>
    ReturnCodesHalTypeEnum SetFrontendPageProperty(string cP_Property, string cP_Value);
}
