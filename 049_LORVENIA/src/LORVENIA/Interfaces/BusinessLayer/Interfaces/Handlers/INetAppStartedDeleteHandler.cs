/*
 * Declares a parameterless DeleteFile call that returns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface INetAppStartedDeleteHandler
    {
        void DeleteFile();
    }
}
