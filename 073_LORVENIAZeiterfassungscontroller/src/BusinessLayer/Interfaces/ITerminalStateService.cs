using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for TerminalStateService
/// </summary>
public interface ITerminalStateService
{
    /// <summary>
    /// Get Terminalstate.
    /// </summary>
    /// <returns>TerminalStateModel.</returns>
    TerminalStateModel Get();
}
