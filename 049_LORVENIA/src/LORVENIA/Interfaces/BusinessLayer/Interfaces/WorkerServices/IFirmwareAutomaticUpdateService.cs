/*
 * Declares a parameterless Start and Stop, neither returning a value.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface IFirmwareAutomaticUpdateService
    {
        void Start();

        void Stop();
    }
}
