using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Simulator.Libraries;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using Security.Tests.Berechtigung;
using Unity;

namespace Security.Tests.BaseService
{
    public class HardwareAdapterConfigurationTests
    {
        /// <summary>
        /// A simulated device of any base type (device type Simulation, not only the time terminal's ZTSimulator)
        /// gets the WLAN simulator of the hardware abstraction layer.
        /// </summary>
        [Fact]
        public void SimulatedDeviceGetsTheWlanSimulator()
        {
            var container = new UnityContainer();
            container.RegisterInstance(Fake<IDeviceIdentityService>.Create(("GetDeviceIdentity", _ => new DeviceIdentityModel { DeviceType = "Simulation", IsTCAvailable = true })));
            LORVENIA.Base.HardwareAdapter.Configuration.UnityConfig.RegisterTypes(container);

            Assert.IsType<HardwareWLanSimulatorLibrary>(container.Resolve<IHardwareWLanLibrary>());
        }
    }
}
