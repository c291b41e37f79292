using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for Getting System Parameters.
/// </summary>
public interface IZEParameterGetHandler
{
    /// <summary>
    /// Returns all zeparameters.
    /// </summary>
    /// <returns>All available zeparamters.</returns>
    ZEParameterGetAllResponseModel GetAll();
}
