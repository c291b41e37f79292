using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using System.Collections.Generic;
using System.Drawing;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;

/// <summary>
/// Interface for hardware access.
/// </summary>
public interface IHardwareAdapter : LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.IHardwareAdapter
{
    /// <summary>
    /// Shows a cloudtime hardwarepage.
    /// </summary>
    /// <param name="contentValues">Content for hardwarepage.</param>
    /// <param name="formName">Form to show.</param>
    /// <returns>True when done; otherwise false.</returns>
    public bool ShowPage(
        List<KeyValuePair<string, string>> contentValues,
        string formName);

    /// <summary>
    /// Sets the value of properties.
    /// </summary>
    /// <param name="propertyName">PropertyName.</param>
    /// <param name="propertyValue">PropertyValue.</param>
    /// <returns>True when done; otherwise false.</returns>
    bool SetPageProperty(
        string propertyName,
        string propertyValue);

    /// <summary>
    /// Enables the correspondig buzzer tones.
    /// </summary>
    /// <param name="count">BeepCount.</param>
    /// <param name="aktionType">PortAktionTypesEnum.</param>
    void EnableBeep(
        int count,
        PortAktionTypesEnum aktionType);

    /// <summary>
    /// Enables the corresponding relais types.
    /// </summary>
    /// <param name="count">Count.</param>
    /// <param name="aktionType">PortAktionTypesEnum.</param>
    /// <returns>True when done; otherwise false.</returns>
    bool EnableRelais(
        int count,
        PortAktionTypesEnum aktionType);

    /// <summary>
    /// Gets the display resolution size.
    /// </summary>
    /// <returns>SizeInformation.</returns>
    Size GetDisplayResolution();

    /// <summary>
    /// Writes the specified MIFARE card data.
    /// </summary>
    /// <param name="mifareDesfireCardDataModel">Card data.</param>
    /// <returns>True when done; otherwise false.</returns>
    bool WriteCardDataDesfire(MifareDesfireCardDataModel mifareDesfireCardDataModel);

    /// <summary>
    /// Initialize fingerprint cache on reader with the passed fingerprint templates.
    /// </summary>
    /// <param name="mitarbeiterIdentityModels">Fingerprint cache.</param>
    void FingerprintInitCache(
        MitarbeiterIdentityModel[] mitarbeiterIdentityModels);
}
