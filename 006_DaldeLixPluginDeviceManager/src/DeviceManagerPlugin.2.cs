namespace DaldeLix.Plugin.DeviceManager
{
    using DaldeLix.Common;
    using DaldeLix.Interfaces;
    using DaldeLix.Plugin.Communication;
    using DaldeLix.Plugin.Communication.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Common;
    using DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces;
    using DaldeLix.Plugin.DeviceManager.Common.Helpers;
    using DaldeLix.Plugin.DeviceManager.Interfaces;
    using DaldeLix.Plugin.SecureStorage.Interfaces;
    using DaldeLix.Security.Interfaces;
    using Tpm2Lib;
}
