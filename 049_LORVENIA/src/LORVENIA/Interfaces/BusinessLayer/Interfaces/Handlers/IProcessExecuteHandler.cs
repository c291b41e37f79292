using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    /// <summary>
    /// Contract for running an external program and collecting its result in a
    /// ProcessExecuteResultModel.
    /// </summary>
    public interface IProcessExecuteHandler
    {
        /// <summary>
        /// Startet einen Prozess.
        /// </summary>
        /// <param name="cmd">Programmdateiname mit absolutem Pfad.</param>
        /// <param name="args">Befehlszeilenparameter, falls erforderlich.</param>
        /// <param name="waitForExitTimeoutMs">Prozess ist beendet. Bitte hier die max Wartezeit angeben in Millisekunden.</param>
        /// <returns>ProcessExecuteResultModel</returns>
        ProcessExecuteResultModel Execute(string cmd, string[] args, int waitForExitTimeoutMs);
    }
}
