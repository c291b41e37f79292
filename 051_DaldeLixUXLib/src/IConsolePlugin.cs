using DaldeLix.Common;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// A plug-in of the console: pages, panels, wizard pages and panels. The console creates it with itself
    /// (IConsole) as the constructor's only argument.
    /// </summary>
    public interface IConsolePlugin : IFrameworkPlugin
    {
    }
}
