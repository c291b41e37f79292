namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;

/// <summary>
/// Handler for Deleting System Parameters.
/// </summary>
public interface IZEParameterDeleteHandler
{
    /// <summary>
    /// Deletes and clears all zeparameters.
    /// </summary>
    /// <param name="throwException">Try set property from HAL. For test purpose it'll be set false.</param>
    void DeleteAll(bool throwException = true);
}
