using System;
using System.Collections.Generic;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for ZT Automatikmodus service.
/// </summary>
public interface IZTAutomatikmodusService
{
    /// <summary>
    /// Get Automatikmodus by BuchungAktionId.
    /// </summary>
    /// <param name="buchungAktionId">Unique Id.</param>
    /// <returns>Found Automatikmodus Model</returns>
    ZTAutomatikmodusModel Get(Guid buchungAktionId);

    /// <summary>
    /// Get all Automatikmodi.
    /// </summary>
    /// <returns>All configured Automatikmodi.</returns>
    ZTAutomatikmodusModel[] GetAll();

    /// <summary>
    /// Adds an Automatikmodus.
    /// </summary>
    /// <param name="buchungaktionModel">The Automatikmodi to add.</param>
    /// <returns>The added Automatikmodus.</returns>
    ZTAutomatikmodusModel Add(ZTAutomatikmodusModel buchungaktionModel);

    /// <summary>
    /// Replaces ALL existing Automatikmodi with the passed one.
    /// </summary>
    /// <param name="automatikmodusModels">The Automatikmodi collection.</param>
    void ReplaceAll(IEnumerable<ZTAutomatikmodusModel> automatikmodusModels);

    /// <summary>
    /// Deletes all Automatikmodi.
    /// </summary>
    void DeleteAll();
}
