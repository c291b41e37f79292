/*
 * Declares a parameterless Stop call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface INetAppUeberwachungStopHandler
    {
        void Stop();
    }
}
