using System;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for IHardwareParameterModel.
/// </summary>
public interface IHardwareParameterService
{
    /// <summary>
    /// Get HardwareParameter by Id.
    /// </summary>
    /// <param name="id">Unique Id.</param>
    /// <returns>HardwareParamterModell.</returns>
    HardwareParameterModel Get(Guid id);

    /// <summary>
    /// Get all HardwareParameterModel.
    /// </summary>
    /// <returns>All HardwareParamterModels.</returns>
    HardwareParameterModel[] GetAll();

    /// <summary>
    /// Edit HardwareParameter.
    /// </summary>
    /// <param name="hardwareParameterModel">HardwareParameter to edit.</param>
    /// <returns>Edited HardwareParamterModel.</returns>
    HardwareParameterModel Edit(HardwareParameterModel hardwareParameterModel);
}
