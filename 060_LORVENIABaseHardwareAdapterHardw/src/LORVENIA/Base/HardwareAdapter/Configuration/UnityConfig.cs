using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using Unity;

namespace LORVENIA.Base.HardwareAdapter.Configuration
{
    public static class UnityConfig
    {
        public static void RegisterTypes(IUnityContainer container)
        {
            // Interfaces
            container.RegisterSingleton<IHardwareLibrary, HardwareLibrary>();
            // Shared single instance, so every resolve of IHardwareWLanLibrary sees the same
            // state.
            container.RegisterSingleton<IHardwareWLanLibrary, HardwareWLanLibrary>();
            // Not a singleton: with no lifetime manager, Unity resolves a new factory each time.
            container.RegisterType<IEreignisModelFactory, EreignisModelFactory>();
        }
    }
}
