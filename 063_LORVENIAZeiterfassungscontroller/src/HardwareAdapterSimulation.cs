/*
 * Runs the controller against a simulator instead of real hardware. OnStart copies image and QML
 * resources into the configured directories, starts a process-wide SimulatorMain whose events are
 * passed into the base class's event queue, and, when a serial port is set, starts a fingerprint
 * library configured from the first hardware parameter record. Page display requests go to the
 * simulator one property at a time under a static lock, so they depend on the simulator created in
 * OnStart. Configuration is stored as JSON in one file and read back, while information queries
 * return fixed mobile-network values. OnStop undoes OnStart so that it can run again.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;
using LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter {
    public class HardwareAdapterSimulation : HardwareAdapterBase {
        /// <summary>
        /// Static, so every instance shares it: one page's batch of properties is never interleaved
        /// with another's.
        /// </summary>
        static readonly object _lockShowPage = new object();

        // simulator zeugs
        string _mobilfunkConfigSimFile;
        /// <summary>
        /// Static, so only one simulator exists per process; OnStart refuses to run while it is set
        /// and OnStop clears it.
        /// </summary>
        static SimulatorMain _Simulator = null;

        //Fingerprint stuff
        IFingerprintLibrary _FingerprintLibrary;
        /// <summary>
        /// Port name passed to the fingerprint library's Start; an empty value skips fingerprint
        /// setup in both the constructor and OnStart.
        /// </summary>
        readonly string _FingerprintSerialPort = "COM4";
        private readonly IMapper _Mapper;

        /// <summary>
        /// Used by GetAllHardwareDevices as the start of the simulated reader's address.
        /// </summary>
        protected override string AddressPrefix => "ZT";

        public HardwareAdapterSimulation(IModelConfiguration configuration, ITransponderEinstellungenService transponderEinstellungenService, IDeviceIdentityService deviceIdentityService, IEreignisModelFactory ereignisModelFactory, IDordalixMifareDesfireService dordalixMifareDesfireService, IEinstellungService einstellungService, IHardwareParameterService hardwareParameterService, IMapper mapper, ISystemconfigGetHandler systemconfigGetHandler)
            : base(configuration, transponderEinstellungenService, deviceIdentityService, ereignisModelFactory, einstellungService, hardwareParameterService, systemconfigGetHandler)
        {
            // Needed in OnStart to turn the stored hardware parameters into the fingerprint
            // configuration.
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            // One file holds whatever SetKonfiguration writes, whatever the configuration type,
            // and GetKonfiguration reads it back.
            _mobilfunkConfigSimFile = Path.Combine(configuration.DataDirPath, "MobilfunkConfiguration.Sim");

            //Fingerprint init
            if (_FingerprintSerialPort != "")
            {
                _FingerprintLibrary = new FingerprintLibrary();
            }
        }

        public override HardwareAdapterLibVersionModel GetLibVersion() {
            return new HardwareAdapterLibVersionModel() {
                Name = "HardwareAdapterSimulation",
                Version = string.Empty,
            };
        }

        protected override void OnStart() {
            if (_Simulator != null) {
                throw new InvalidOperationException($"{nameof(_Simulator)} is already running");
            }

            // CopyDirectory logs copy failures rather than throwing them, so missing resources do
            // not stop the start.
            string sourceResourcesPath = Path.Combine(_Configuration.AppDirPath, "Resources", "qml");
            string sourceImagesPath = Path.Combine(_Configuration.AppDirPath, "Resources", "simulator");

            // copy simulator icons
            this.CopyDirectory(sourceImagesPath, _Configuration.ZT.ImageDirPath, false);
            // copy management qml styles
            this.CopyDirectory(Path.Combine(sourceResourcesPath, _Configuration.ZT.QmlStylesDirName), Path.Combine(_Configuration.ZT.QmlDirPath, _Configuration.ZT.QmlStylesDirName), true);
            // copy qml main
            this.CopyDirectory(Path.Combine(sourceResourcesPath, _Configuration.ZT.QmlMainDirName), _Configuration.ZT.QmlDirPath, false);

            _Simulator = new SimulatorMain();
            // Subscribing before Start means events raised while the simulator starts still reach
            // the queue.
            _Simulator.OnEreignis += Simulator_OnEreignis;
            _Simulator.Start(_Configuration);

            //Fingerprint setup
            if (_FingerprintSerialPort != "")
            {
                // Creates a new instance only if an earlier failed start set the field to null;
                // after a normal OnStop the existing instance is reused.
                _FingerprintLibrary ??= new FingerprintLibrary();
                // The callback is set before Start so fingerprints read right after the module
                // opens are delivered.
                _FingerprintLibrary.SetFingerReadedCallback(this.AddFingerprintEreignis);
                if (_FingerprintLibrary.Start(_FingerprintSerialPort) ==
                    ReturnCodesHalTypeEnum.Success)
                {
                    // FirstOrDefault yields null when there are no parameter records, and that
                    // null is what gets mapped.
                    var hardwareParameterModel =
                        _HardwareParameterService.GetAll().FirstOrDefault();
                    var fingerprintConfig =
                        _Mapper.Map<HardwareParameterModel, HardwareKonfigurationModel>(hardwareParameterModel);
                    // A rejected configuration throws out of OnStart, and at this point the
                    // simulator is already running.
                    if (!FingerprintSetKonfiguration(fingerprintConfig))
                    {
                        throw new Exception(
                            $"{nameof(HardwareAdapter)}.FingerprintStartModule Error {nameof(FingerprintSetKonfiguration)} on start");
                    }
                }
                else
                {
                    // Setting the field to null after a failed start makes OnStop skip Stop and
                    // the callback removal for a module that never opened.
                    _FingerprintLibrary = null;
                }

            }
        }

        /// <summary>
        /// Forwards simulator events into the same queue the base class uses for hardware events.
        /// </summary>
        void Simulator_OnEreignis(EreignisBaseModel obj) {
            this.EnqueueEreignis(obj);
        }

        /// <summary>
        /// Only clears the ignore flag; the simulator and fingerprint module keep running.
        /// </summary>
        public override void Reset() {
            _IgnoreEreignisse = false;
            _logger.LORVENIADebug($"Reset {nameof(Reset)} {typeof(HardwareAdapterBase).Name} ...");
        }

        protected override bool OnShowPage(List<KeyValuePair<string, string>> contentValues, string formName) {
            // Counts failed properties but still tries every one. For example, three properties
            // with one rejected gives countError 1, and the method returns false.
            int countError = 0;
            lock (_lockShowPage) {
                foreach (var item in contentValues) {
                    if (!this.OnSetPageProperty(item.Key, item.Value)) {
                        countError++;
                    }
                }
            }
            _logger.LORVENIADebug("HALSim-OnShowPage Form '{0}' Error={1}", formName, countError.ToString());

            return countError == 0;
        }

        protected override bool OnSetPageProperty(string propertyName, string propertyValue) {
            // The simulator always receives a string, with null turned into empty.
            propertyValue ??= string.Empty;

            bool ret = _Simulator.SetPageProperty(propertyName, propertyValue);
            if (!ret) {
                // No exception exists here, so null fills the exception argument of the logger.
                _logger.LORVENIAError("HALSim-OnSetPageProperty Name='{0}' Value='{1}'", null, propertyName, propertyValue);
            }
            return ret;
        }

        protected override void OnStop() {
            if (_Simulator != null) {
                _Simulator.Stop();
                // Unsubscribes after Stop, and clearing the field lets OnStart run again.
                _Simulator.OnEreignis -= Simulator_OnEreignis;
                _Simulator = null;
            }

            if (_FingerprintLibrary != null)
            {
                // Stops the module, then removes the callback; the field is kept so the next
                // OnStart reuses this instance.
                _FingerprintLibrary.Stop();
                _FingerprintLibrary.UnsetFingerReadedCallback();
            }
        }

        public override Size GetDisplayResolution() {
            // Fixed size reported for the simulated display, whatever the configuration.
            return new Size(480, 272);
        }

        protected override ControllerInfoHalModel GetControllerHardwareInfo() {
            // Zero buses and an external PC display, so no bus hardware is enumerated.
            return new ControllerInfoHalModel {
                BusMaxCount = 0,
                DisplayType = DisplayHalTypeEnum.ExternalPc,
            };
        }

        protected override BusInfoHalModel GetHWInfoBusDevices(int busNo) {
            // Any bus number gets an entry with no devices.
            return new BusInfoHalModel {
                Address = busNo,
                Devices = new DeviceInfoHalModel[0],
            };
        }

        /// <summary>Copies the files and subdirectories from the source directory to the destination directory.</summary>
        /// <param name="srcDirectoryPath">The source directory path.</param>
        /// <param name="destDirectoryPath">The destination directory path.</param>
        /// <param name="keepDirectoryStructure">Check this flag to keep the original directory structure</param>
        private void CopyDirectory(string srcDirectoryPath, string destDirectoryPath, bool keepDirectoryStructure) {
            // Whitespace-only paths are also rejected; these throws happen before the try block,
            // so they reach the caller.
            if (string.IsNullOrWhiteSpace(srcDirectoryPath)) {
                throw new ArgumentNullException(nameof(srcDirectoryPath));
            }
            if (string.IsNullOrWhiteSpace(destDirectoryPath)) {
                throw new ArgumentNullException(nameof(destDirectoryPath));
            }

            try {
                // The returned count is used only for the trace message.
                int countCopied = DirectoryCopyHelper.DirectoryCopy(srcDirectoryPath, destDirectoryPath, false, keepDirectoryStructure, true);
                _logger.LORVENIATraceFormat("CopyDirectory '{0}' to '{1}': {2} files copied.", srcDirectoryPath, destDirectoryPath, countCopied.ToString());
            }
            catch (Exception ex) {
                // Copy errors are logged as fatal and swallowed, so the caller carries on with
                // whatever was copied.
                _logger.LORVENIAFatal("CopyDirectory '{0}' to '{1}'", ex, srcDirectoryPath, destDirectoryPath);
            }
        }

        /// <summary>
        /// Only the two mobile-network types give a value; any other type returns default(T). If T
        /// does not match the model, the cast throws inside the try, and the method logs it and
        /// returns default(T).
        /// </summary>
        public override T GetInformation<T>(InformationTypeEnum infoTypeEnum) {
            try {
                if (infoTypeEnum == InformationTypeEnum.MobilfunkConnectionInformation) {
                    var conInfo = new MobilfunkConnectionInformationModel {
                        ConnectionState = MobilfunkConnectionStateEnum.Connected.ToString(),
                        MessageError = "SimualtorMessage",
                        ErrorCode = MobilfunkConnectionErrorCodeEnum.None,

                        ConnectionMobileCountryCode = "262",
                        ConnectionMobileNetworkCode = "02",
                        ConnectionCell = "SimulatorCell",
                        ConnectionBandAcT = MobilfunkBandEnum.GSM,
                        Rssi = "2",
                        SimImei = "SimulatorImei",
                        SimState = "Emulation",
                    };
                    // Casting through object is needed because the compiler cannot convert the
                    // concrete model to an unconstrained T directly.
                    return (T)(object)conInfo;
                } else if (infoTypeEnum == InformationTypeEnum.MobilfunkRssi) {
                    // The RSSI query reports a disconnected state with an error code, while the
                    // connection query above reports connected.
                    var rssiInfo = new MobilfunkRssiInformationModel {
                        ConnectionState = MobilfunkConnectionStateEnum.Disconnected.ToString(),
                        MessageError = "SimualtorMessage",
                        ErrorCode = MobilfunkConnectionErrorCodeEnum.CouldNotConnectNetwork,
                        Rssi = "1",
                    };
                    return (T)(object)rssiInfo;
                }
            }
            catch (Exception ex) {
                _logger.LORVENIAFatal("GetInformation '{0}'", ex, infoTypeEnum.ToString());
            }
            return default(T);
        }

        public override bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T configurationModel) {
            try {
                // Null properties are left out of the JSON, so reading it back leaves them at
                // their defaults.
                JsonSerializerSettings jsonSer = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                string content = JsonConvert.SerializeObject(configurationModel, jsonSer);
                // Overwrites the single file, so the last configuration of any type replaces
                // earlier ones.
                File.WriteAllText(_mobilfunkConfigSimFile, content, Encoding.UTF8);

                _logger.LORVENIADebug("SetConfiguration '{0}' {1}", configurationTypeEnum.ToString(), content);
                // The same model also goes to the fingerprint configuration; the method returns
                // true once the file is written, whatever that call gives.
                this.FingerprintSetKonfiguration(configurationModel);

                return true;
            }
            catch (Exception ex) {
                _logger.LORVENIAFatal("SetConfiguration '{0}'", ex, configurationTypeEnum.ToString());
            }
            return false;
        }

        public override T GetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum) {
            _logger.LORVENIADebug("GetConfiguration '{0}' ...", configurationTypeEnum.ToString());
            string content;
            try {
                // A missing file or blank content means nothing is stored, and default(T) is
                // returned instead of an error.
                if (!File.Exists(_mobilfunkConfigSimFile)) {
                    return default(T);
                }
                content = File.ReadAllText(_mobilfunkConfigSimFile, Encoding.UTF8);
                if (string.IsNullOrWhiteSpace(content)) {
                    return default(T);
                }
                // The content is read as T whatever type wrote it; deserialization errors are
                // caught below and give default(T).
                return JsonConvert.DeserializeObject<T>(content);
            }
            catch (Exception ex) {
                _logger.LORVENIAFatal("GetConfiguration '{0}'", ex, configurationTypeEnum.ToString());
            }

            return default(T);
        }

        /// <summary>
        /// Nothing is registered here because simulator events already arrive through the
        /// OnEreignis subscription made in OnStart.
        /// </summary>
        protected override void InitEreignisCallback() { }

        protected override void DeinitEreignisCallback() { }

        public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices() {
            // Exactly one simulated reader device is reported.
            return new HardwareDeviceParameterDeviceModel[] {
                new HardwareDeviceParameterDeviceModel {
                    // With the "ZT" prefix this builds "ZT1", the separator, then "0".
                    DeviceAddress = AddressPrefix + "1" + _AddressSeparator + "0",
                    DeviceName = "SimReader",
                    IsReader = true,
                    IsZT = true,
                },
            };
        }
    }
}
