using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Helpers
{
    /// <summary>
    /// Which device functions this device runs: door controller (TC), time terminal (ZT) and the ZT
    /// programming station.
    /// </summary>
    public static class EnvironmentStateHelper
    {
        public static bool IsTCAvailable()
        {
            return UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>().IsTCAvailable();
        }

        public static bool IsZTAvailable()
        {
            return UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>().IsZTAvailable();
        }

        public static bool IsZTProgrammierstationEnabled()
        {
            return UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>().IsEnabledZTProgrammierstation();
        }
    }
}
