using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    /// <summary>
    /// Contract for running the remote firmware update query step.
    /// </summary>
    public interface IFirmwareUpdateRemoteProgressExecuteHandler
    {
        /// <summary>
        /// Führt die Abfragen von Remoteupdateinformationen auf dem TSERVICE aus wenn die Bedingungen dazu vorhanden sind.
        /// </summary>
        Task<Enums.EnumWorkerServiceResult> ExecuteAsync();
    }
}
