/*
 * A plugin that is told when it is started and when it is stopped.
 */
namespace DaldeLix.UX.WPF
{
    public interface IConsoleStartStopPlugin : IConsolePlugin
    {
        void OnStartPlugin();

        void OnStopPlugin();
    }
}
