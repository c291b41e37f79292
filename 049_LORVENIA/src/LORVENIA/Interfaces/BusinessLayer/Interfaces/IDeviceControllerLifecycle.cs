/*
 * Declares start and stop; Stop takes a source string, while Start takes nothing.
 */
namespace LORVENIA.Interfaces.Businesslayer.Interfaces
{
    public interface IDeviceControllerLifecycle
    {
        void Start();

        void Stop(string source);
    }
}
