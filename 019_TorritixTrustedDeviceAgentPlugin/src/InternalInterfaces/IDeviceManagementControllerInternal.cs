using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.InternalInterfaces
{
    /// <summary>
    /// This is the view of the controller that contexts use. LegacyDeviceManager is null when the
    /// legacy plugin could not be found during initialization.
    /// </summary>
    public interface IDeviceManagementControllerInternal
    {
        /// <summary>
        /// Gets the legacy device manager.
        /// </summary>
        /// <value>
        /// The legacy device manager.
        /// </value>
        IDeviceManagerPluginLegacy LegacyDeviceManager { get; }

        /// <summary>
        /// Gets the log helper.
        /// </summary>
        /// <value>
        /// The log helper.
        /// </value>
        ILogHelper LogHelper { get; }
    }
}
