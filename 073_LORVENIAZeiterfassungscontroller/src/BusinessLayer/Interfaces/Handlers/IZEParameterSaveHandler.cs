using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for Saving System Parameters.
/// </summary>
public interface IZEParameterSaveHandler
{
    /// <summary>
    /// Saves all zeparameters. This function is used from Hardware-Parameter Configuration.
    /// </summary>
    /// <param name="requestModel">Saverequest Dataset.</param>
    void SaveAll(ZEParameterSaveAllRequestModel requestModel);

    /// <summary>
    /// Replaces all zeparameters. This function is used by communicationparameter.
    /// </summary>
    /// <param name="requestModel">Saverequest Dataset.</param>
    void ReplaceAll(ZEParameterSaveAllRequestModel requestModel);
}
