/*
 * Declares a parameterless Start call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface INetAppUeberwachungStartHandler
    {
        void Start();
    }
}
