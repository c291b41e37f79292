/*
 * Declares a parameterless CreateFile call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface INetAppStartedCreateHandler
    {
        void CreateFile();
    }
}
