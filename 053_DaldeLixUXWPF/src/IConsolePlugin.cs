namespace DaldeLix.UX.WPF
{
    using DaldeLix.Common;

    /// <summary>
    /// A plug-in of the WPF console (pages, panels, start/stop and cancel participants). The console creates it
    /// with its services (IConsole, ILogFactory, ...) as constructor arguments.
    /// </summary>
    public interface IConsolePlugin : IFrameworkPlugin
    {
    }
}
