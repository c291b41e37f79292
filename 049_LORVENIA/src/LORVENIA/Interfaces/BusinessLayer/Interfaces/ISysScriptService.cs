/*
 * Declares two calls that show a message, either as an error or as out of order.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISysScriptService
    {
        void ShowError(string message);
        void ShowOutOfOrder(string message);
    }
}
