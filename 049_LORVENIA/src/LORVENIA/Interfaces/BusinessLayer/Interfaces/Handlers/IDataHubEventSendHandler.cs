/*
 * Declares sending an event object with a source; forceAuthenticationIfRequired defaults to false
 * and tag to null.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IDataHubEventSendHandler
    {
        Enums.EnumWorkerServiceResult Send(object eventModel, string source, bool forceAuthenticationIfRequired = false, string tag = null);
    }
}
