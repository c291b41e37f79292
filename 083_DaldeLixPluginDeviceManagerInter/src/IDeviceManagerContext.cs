namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// Agent "session" that can be passed into the <see cref="DeviceManagerPlugin"/>.
    /// </summary>
    public interface IDeviceManagerContext
    {
        /// <summary>
        /// Unique identifier to distinguish multiple Agent contexts within the same process.
        /// </summary>
        Guid ContextId { get; }
    }
}
