using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Simulator.Libraries;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using Unity;
using Unity.Lifetime;

namespace LORVENIA.Base.HardwareAdapter.Configuration
{
    public static class UnityConfig
    {
        public static void RegisterTypes(IUnityContainer container)
        {
            // Interfaces
            container.RegisterSingleton<IHardwareLibrary, HardwareLibrary>();
            // Shared single instance, so every resolve of IHardwareWLanLibrary sees the same
            // state. A simulated device (Simulation, or the time terminal's ZTSimulator) gets the
            // simulated WLAN, as it gets the simulated hardware adapter.
            container.RegisterFactory<IHardwareWLanLibrary>(c => IsSimulation(c) ? new HardwareWLanSimulatorLibrary() : new HardwareWLanLibrary(),
                new ContainerControlledLifetimeManager());
            // Not a singleton: with no lifetime manager, Unity resolves a new factory each time.
            container.RegisterType<IEreignisModelFactory, EreignisModelFactory>();
        }

        private static bool IsSimulation(IUnityContainer container)
        {
            var deviceType = container.Resolve<IDeviceIdentityService>().GetDeviceIdentity()?.DeviceType;
            return EnumDeviceIdentityDeviceTypes.Simulation.ToString().Equals(deviceType)
                || EnumDeviceIdentityDeviceTypes.ZTSimulator.ToString().Equals(deviceType);
        }
    }
}
