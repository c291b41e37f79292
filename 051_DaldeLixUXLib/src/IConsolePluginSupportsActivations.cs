/*
 * Optional interface through which a plugin is told of its activation and deactivation.
 */
namespace DaldeLix.UXLib
{
    public interface IConsolePluginSupportsActivations
    {
        void OnActivated();

        void OnDeactivated();
    }
}
