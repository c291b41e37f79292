namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

/// <summary>
/// ActionType of Port.
/// </summary>
public enum PortAktionTypesEnum
{
    /// <summary>
    /// Port ausschalten.
    /// </summary>
    PortAusschalten = 0,

    /// <summary>
    /// Port einschalten für einen bestimmten Zeitraum.
    /// </summary>
    PortZeitdauerEinschalten = 19,

    /// <summary>
    /// Port einschalten bis Sequenz ausgeführt ist.
    /// </summary>
    PortSequenzEinschalten = 20,
}
