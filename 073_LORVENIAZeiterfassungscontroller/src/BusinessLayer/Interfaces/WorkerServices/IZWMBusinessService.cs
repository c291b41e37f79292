using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using System.IO;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;

/// <summary>
/// Interface for the ZWMBusinessService.
/// </summary>
public interface IZWMBusinessService
{
    /// <summary>
    /// Set the HardwareAdapter and ZeiterfassungsControllerService and derived properties.
    /// </summary>
    /// <param name="hardwareAdapter">HAL-Adapter.</param>
    /// <param name="zeiterfassungscontrollerService">Zeiterfassungscontroller Service.</param>
    void Setup(IHardwareAdapter hardwareAdapter, IZeiterfassungscontrollerService zeiterfassungscontrollerService);

    /// <summary>
    /// Init the business service
    /// </summary>
    void Init();

    /// <summary>
    /// Deinit the business service
    /// </summary>
    void Deinit();

    /// <summary>
    /// Update members of minirechner data by the xml data from zeprofile.
    /// </summary>
    /// <param name="xmlZEProfilAsByteArray">ZeProfile from server in byte array format.</param>
    /// <param name="zeProfilSended">ZeProfile sended from server</param>
    /// <param name="isSigned">Describes whether zeprofil is signed or not.</param>
    /// <param name="isEnabledSchemaValidation">Information whether XML schema validation is necessary during XML deserialization.</param>
    /// <returns>
    /// True; ZEProfile successfully saved, otherwise false.
    /// </returns>
    bool UpdateZEProfil(byte[] xmlZEProfilAsByteArray, DateTimeOffset zeProfilSended, bool isSigned = false, bool isEnabledSchemaValidation = false);

    /// <summary>
    /// Get the mitarbeiter information by the identmedium.
    /// </summary>
    /// <param name="identmediumData"></param>
    /// <returns>Mitarbeiterinformation, if not found null.</returns>
    MitarbeiterIdentityModel GetMitarbeiterByIdentmedium(string identmediumData, ZEIdentmediumTypeEnum zEIdentmediumTypeEnum);

    /// <summary>
    /// Get the mitarbeiter information by the persontoken from fingerprint reader.
    /// </summary>
    /// <param name="personToken"></param>
    /// <returns>Mitarbeiterinformation, if not found null.</returns>
    MitarbeiterIdentityModel GetMitarbeiterByPersonToken(string personToken);

    /// <summary>
    /// Get all mitarbeiter information
    /// </summary>
    /// <returns>Mitarbeiterinformation.</returns>
    MitarbeiterIdentityModel[] GetAll();

    /// <summary>
    /// Get current employee count.
    /// </summary>
    int GetAnzahlMitarbeiter();

    /// <summary>
    /// Last sync date-time of employees.
    /// </summary>
    DateTimeOffset LastSyncMitarbeiter { get; }

    /// <summary>
    /// Get last event for identmedium identity.
    /// </summary>
    ZTLastEventModel GetLastEvent(
        string identityToken,
        IdentityTypeEnum identityType);

    /// <summary>
    /// Update the last event for identmedium identity.
    /// </summary>
    void UpdateLastEvent(
        ZTEventModel eventModel);

    /// <summary>
    /// Get all available messages for the identmedium identity.
    /// </summary>
    /// <returns>Empty or filled collection with message model.</returns>
    ZTMessageModel[] GetAllMessageMitarbeiter(System.Guid refIdMitarbeiter);

    /// <summary>
    /// Processes a bunch of persontokens, retrieved from a server screen/callback method.
    /// Refreshes the change of employee of these persontokens.
    /// </summary>
    /// <param name="personTokens">The list of persontokens to process from a server screen.</param>
    Task ProcessDataHubEventNotificationAsync(List<string> personTokens);

    /// <summary>
    /// Get all corresponding buchungsaktionen.
    /// </summary>
    ZTBuchungAktionModel[] GetAllBuchungAktionen();

    /// <summary>
    /// Gets all active automatikmodi with data.
    /// </summary>
    /// <returns>The automatikmodi.</returns>
    ZTAutomatikmodusModel GetActiveAutomatikmodi();

    /// <summary>
    /// Gets the fileinfo of current corporateidentity logo.
    /// </summary>
    /// <returns>The corporateidentity logo.</returns>
    FileInfo GetCorporateIdentityLogoFileInfo();

    /// <summary>
    /// Gets all zeparameters.
    /// </summary>
    /// <returns>All configured zeparameters.</returns>
    List<ZEParameterModel> GetAllZEParameters();

    /// <summary>
    /// Gets the zeprofile file content.
    /// </summary>
    /// <returns>ZeProfil file content.</returns>
    byte[] GetZEProfileXmlFileContent();

    /// <summary>
    /// Returns whether the ZEProfile xml file exists or not.
    /// </summary>
    bool ExistsZEProfileXmlFile();

    /// <summary>
    /// Restore the factory default ZEProfil.xml values.
    /// </summary>
    /// <returns>True if o.k., otherwise false.</returns>
    bool RestoreFactoryDefault();

    /// <summary>
    /// Initialize the fingerprint cache with all available fingerprint templates.
    /// </summary>
    void InitFingerprintCache();
}
