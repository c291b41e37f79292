using System;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer.Interfaces
{
    /// <summary>
    /// The endpoint that serves the IPC plug-in to the consoles.
    /// </summary>
    public interface IServiceHost : IDisposable
    {
        event EventHandler Opened;
        event EventHandler Opening;
        event EventHandler Closing;
        event EventHandler Closed;
        event EventHandler Faulted;

        void Open();

        void Close();
    }

    /// <summary>
    /// The IPC plug-in (095): serves the consoles and forwards their requests to the plug-ins.
    /// </summary>
    public interface IPCServerPlugin
    {
    }
}
