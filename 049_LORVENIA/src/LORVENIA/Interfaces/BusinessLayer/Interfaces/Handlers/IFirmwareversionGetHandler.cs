/*
 * Declares a parameterless getter that returns the firmware version as a string.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IFirmwareversionGetHandler
    {
        string Get();
    }
}
