using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Simulator.Libraries;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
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

        /// <summary>
        /// The hardware key of subtype 1071 (Schließen, HardwareKey_Key1_2) is the close key, not the fingerprint
        /// enrolment of the touch keys.
        /// </summary>
        [Fact]
        public void HardwareCloseKeyIsReportedAsCloseKey()
        {
            var factory = new EreignisModelFactory(Fake<ITransponderEinstellungenService>.Create());

            var key = factory.CreateEreignisModel(new EventHalModel { EreignisTyp = 21, EreignisSubTyp = 1071, BusNr = 1, ModulAdresse = 1, Data = "hardware" },
                Array.Empty<TransponderEinstellungenModel>(), ".");

            Assert.Equal(EreignisTasteTypesEnum.Schliessen, Assert.IsType<EreignisTasteModel>(key).TastenTyp);
        }
    }
}
