using System.Collections.Generic;
using ZW.Service.NSwag;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using MitarbeiterIdentityModel = LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.MitarbeiterIdentityModel;
using ZwMitarbeiterIdentityModel = ZW.Service.NSwag.MitarbeiterIdentityModel;

namespace LORVENIA.Zeiterfassungscontroller.Service.PersistenceLayer.Interfaces;

/// <summary>
/// Service for synchronizing data.
/// </summary>
public interface IMitarbeiterIdentityRepository
{
    /// <summary>
    /// Gets all employee information.
    /// </summary>
    MitarbeiterIdentityModel[] GetAll();

    /// <summary>
    /// Remove all stored employees from database.
    /// </summary>
    void DeleteAll();

    /// <summary>
    /// Gets all messages.
    /// </summary>
    /// <returns>List of all persisted messages.</returns>
    List<ZTMessageModel> GetAllMessages();

    /// <summary>
    /// Adds a series of zw.service.nswag.employeecollection.
    /// </summary>
    /// <param name="zwMitarbeiterIdentityModels">Collection of employees from zw.service.nsag.</param>
    [System.Obsolete]
    void AddRange(ZwMitarbeiterIdentityModel[] zwMitarbeiterIdentityModels);

    /// <summary>
    /// Adds a series of ZEMitarbeiterModels(ZEProfil).
    /// </summary>
    /// <param name="zEMitarbeiterModels"></param>
    void AddRange(List<ZEMitarbeiterModel> zEMitarbeiterModels, string mandantToken);

    /// <summary>
    /// Save all employess. Delete non existing identites on device.
    /// </summary>
    /// <param name="zEMitarbeiterModels"></param>
    void ReplaceAll(List<ZEMitarbeiterModel> zEMitarbeiterModels, string mandantToken);
}
