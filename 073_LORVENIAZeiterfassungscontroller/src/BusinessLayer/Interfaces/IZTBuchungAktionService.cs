using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using System;
using System.Collections.Generic;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for ZT BuchungAktion service.
/// </summary>
public interface IZTBuchungAktionService
{
    /// <summary>
    /// Get Buchungsaktion by Id.
    /// </summary>
    /// <param name="buchungAktionId">Unique Id.</param>
    /// <returns>Found BuchungAktion</returns>
    ZTBuchungAktionModel Get(Guid buchungAktionId);

    /// <summary>
    /// Get all available buchungsaktionen.
    /// </summary>
    /// <returns>All configured buchungsaktionen.</returns>
    ZTBuchungAktionModel[] GetAll();

    /// <summary>
    /// Adds an buchungsaktion.
    /// </summary>
    /// <param name="buchungaktionModel">The buchungsaktion to add.</param>
    /// <returns>The added buchungaktion.</returns>
    ZTBuchungAktionModel Add(ZTBuchungAktionModel buchungaktionModel);

    /// <summary>
    /// Replaces ALL existing buchungaktionen with the passed one.
    /// </summary>
    /// <param name="buchungaktionModels">The buchungsaktion collection.</param>
    void ReplaceAll(IEnumerable<ZTBuchungAktionModel> buchungaktionModels);

    /// <summary>
    /// Deletes all buchungsaktionen.
    /// </summary>
    void DeleteAll();
}
