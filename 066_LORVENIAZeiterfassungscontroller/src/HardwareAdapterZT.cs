/*
 * Configures and drives a terminal controller through a hardware abstraction layer: OnStart builds
 * one module configuration and hands it to StartModules, and afterwards the same adapter handles
 * page updates, beeper and relay pulses and Desfire card writes. The start configuration picks a
 * QML front end by display width. It declares an internal bus 0, a reader bus 1 whose protocol
 * comes from the systemconfig or else from the device identity, and an external reader bus 2. It
 * adds a USB barcode setting and a fingerprint setting mapped from the first stored hardware
 * parameter record. Beeper and relay actions both target the internal bus and differ only in port,
 * while two static locks serialize page updates and card writes across all instances.
 */
using AutoMapper;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter
{


    /// <summary>
    /// Hardwareadapter zur Bedienung der intelligenten Zeiterfassungsterminals.
    /// </summary>
    /// <remarks>
    /// Creates a new instance of HardwareAdapterZT
    /// </remarks>
    public class HardwareAdapterZT : HardwareAdapterBase
    {
        #region - Fields -
        private readonly int _busNoInternal = 0;        //Fixer Bus - innerer Bus - Raspi-3-Devices
        private readonly int _deviceAddressInternalDummy = 0;      //Fixer Modul - innerer Bus - Raspi-3-Devices

        private readonly int _busNoReader = 1;      //Fixer Bus - äußerer Bus - Reader, externer Reader  (Beide Devices haben denselben Bus)
        private readonly int _deviceAddressReader = 1;  //Fixer Modul - äußerer Bus - Reader

        /// <summary>
        /// Port numbers on the internal bus at module _deviceAddressInternalDummy: CreateAktionBeep
        /// addresses port 4 and CreateAktionRelais port 11, and otherwise the two actions are built
        /// the same way.
        /// </summary>
        private readonly int _PortNoInternalBeep = 4;
        private readonly int _PortNoInternalRelais = 11;

        /// <summary>
        /// Static, so only one OnShowPage batch runs at a time across every adapter instance in the
        /// process.
        /// </summary>
        private static readonly object _lockShowPage = new object();

        // The log calls of this adapter name the logger as first argument; they forward to the
        // ILog extensions of the base service.
        private static void LORVENIADebug(ILog log, string message, params string[] par) => log.LORVENIADebug(message, par);
        private static void LORVENIAWarn(ILog log, string message, params string[] par) => log.LORVENIAWarn(message, par);
        private static void LORVENIAError(ILog log, string message, Exception exception = null, params string[] par) => log.LORVENIAError(message, exception, par);
        private static void LORVENIAFatal(ILog log, string message, Exception exception = null, params string[] par) => log.LORVENIAFatal(message, exception, par);
        private static void LORVENIATraceFormat(ILog log, string message, params object[] args) => log.LORVENIATraceFormat(message, args);
        /// <summary>
        /// Static lock that WriteCardDataDesfire holds for its whole retry loop, including beeps
        /// and pauses, so a concurrent write waits for a complete retry sequence to finish.
        /// </summary>
        private static readonly object _lockWriteCard = new object();

        /// <summary>
        /// The Desfire service is used only for the retry count of card writes, and the mapper only
        /// turns the hardware parameter record into the fingerprint configuration.
        /// </summary>
        private readonly IDordalixMifareDesfireService _DordalixMifareDesfireService;
        private readonly IMapper _Mapper;

        #endregion


        #region - Constructor -
        /// <remarks>
        /// Constructor overriden to
        /// pass IModelConfiguration object to the module (base) layer.
        /// </remarks>
		public HardwareAdapterZT(
            IModelConfiguration configuration,
            ITransponderEinstellungenService transponderEinstellungenService,
            IDeviceIdentityService deviceIdentityService, 
            LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.IEreignisModelFactory ereignisModelFactory,
            IDordalixMifareDesfireService dordalixMifareDesfireService, 
            IEinstellungService einstellungService, 
            IHardwareParameterService hardwareParameterService,
            IMapper mapper,
            ISystemconfigGetHandler systemconfigGetHandler)
            : base(configuration, transponderEinstellungenService, deviceIdentityService, ereignisModelFactory, einstellungService, hardwareParameterService, systemconfigGetHandler)
        {
            // Only the two dependencies this class keeps itself are checked for null here; all
            // other services go straight to the base constructor.
            _DordalixMifareDesfireService = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion


		#region - Methods -
		#region - Framework-Basis-Methoden -
        /// <summary>
        /// Every failure surfaces as an exception out of OnStart. A missing or blank MainQmlPath is
        /// rejected before any file or database access, and errors raised while building the
        /// configuration (missing QML file, no hardware parameter record, invalid systemconfig
        /// protocol) propagate unchanged.
        /// </summary>
        protected override void OnStart()
        {
            var main = _Configuration?.ZT?.MainQmlPath;
            if (string.IsNullOrWhiteSpace(main)) { throw new ArgumentNullException("MainQmlPath"); }

            var moduleConfiguration = this.CreateStartModuleConfigurationModel();
            // StartModules reports failure by returning false, which is turned into an exception
            // here so the start does not silently continue.
            var startresult = StartModules(moduleConfiguration);
            if (!startresult) { throw new Exception($"{nameof(HardwareAdapterZT)}.{nameof(this.OnStart)} Adapter '{nameof(HardwareAdapterZT)}' {nameof(StartModules)}"); }
        }

        /// <summary>
        /// The display resolution is read first because the QML file name depends on its width; the
        /// bus, barcode and fingerprint parts do not depend on each other.
        /// </summary>
        private ModuleConfigurationHalModel CreateStartModuleConfigurationModel()
        {
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(this.CreateStartModuleConfigurationModel)} ...");

            Size displayRes = this.GetDisplayResolution();
            // The file name is prefix + width + extension: a Res800_480 display gives width 800,
            // so the file is MainQmlFilePrefix + "800" + QmlFileExtension under MainQmlPath, and
            // any other display type gives 480. If GetDisplayResolution caught an exception it
            // returns an empty Size, and the name then contains 0.
            string qmlPath = Path.Combine(_Configuration.ZT.MainQmlPath, _Configuration.ZT.MainQmlFilePrefix + displayRes.Width + _Configuration.ZT.QmlFileExtension);

            if (!File.Exists(qmlPath)) { 
                throw new FileNotFoundException(qmlPath); 
            }
            
            var frontendConfiguration = FrontendConfigurationHalModel.Create(qmlPath);
            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(this.CreateStartModuleConfigurationModel)} FrontendConfiguration Main-QML '{qmlPath}' created.");

            // Three buses are declared on every start, in the order internal bus 0, reader bus 1,
            // external reader bus 2.
            var busconfigurations = new BusConfigurationHalModel[] 
            { 
                CreateBusConfigurationHalModelInternal(), 
                CreateBusConfigurationHalModelReader() ,
                CreateBusConfigurationHalModelExternalReader()
            };

            var barcodeConfiguration = CreateBarcodeConfigurationHalModel();

            var fingerprintConfiguration = this.GetFingerprintConfigurationModel();

            var moduleConfiguration = new ModuleConfigurationHalModel()
            {
                BusConfigurations = busconfigurations,
                FrontendConfiguration = frontendConfiguration,
                BarcodeConfiguration = barcodeConfiguration,
                FingerprintConfiguration = fingerprintConfiguration
            };
           
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(this.CreateStartModuleConfigurationModel)} ModuleConfiguration created. Bus-Count '{busconfigurations.Length.ToString()}'");
         
            return moduleConfiguration;
        }


        /// <summary>
        /// Bus 0 is declared without any device; beep and relay actions address it directly through
        /// module _deviceAddressInternalDummy.
        /// </summary>
        private BusConfigurationHalModel CreateBusConfigurationHalModelInternal()
        {
            var busconfiguration = BusConfigurationHalModel.Create(this._busNoInternal);
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBusConfigurationHalModelInternal)} BusConfiguration '{_busNoInternal.ToString()}' created.");

            return busconfiguration;
        }



        private BusConfigurationHalModel CreateBusConfigurationHalModelReader()
        {          
            var busconfiguration = BusConfigurationHalModel.Create(this._busNoReader);

            // Both sources are read on every call, even when the systemconfig has an entry, so the
            // device identity is consulted on each start.
            var systemconfigBusFromIdentity = this.GetSystemconfigBusFromIdentity();
            var systemconfigBus = this.GetSystemconfigBus();
            //Wenn in Systemconfig (XML) definiert, dann aus Systemconfig holen - Sonst aus Identity(XML)
            systemconfigBus ??= systemconfigBusFromIdentity;
            // When neither source yields an entry, protocol, baud and RTS keep whatever
            // BusConfigurationHalModel.Create sets. The case-insensitive Parse accepts
            // systemconfig values, which GetSystemconfigBus has already validated, and identity
            // values, which come from the enum's own ToString; the RtsEnabled flag becomes 1 or 0.
            if (systemconfigBus != null)
            {
                busconfiguration.Protocol = (ReaderProtocolHalTypeEnum)Enum.Parse(typeof(ReaderProtocolHalTypeEnum), systemconfigBus.ProtocolType, true);
                busconfiguration.Baud = systemconfigBus.Baud;
                busconfiguration.EnabledRts = systemconfigBus.RtsEnabled ? 1 : 0;
            }

            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBusConfigurationHalModelReader)} BusConfiguration '{busconfiguration.Address.ToString()}' " +
                $"ReaderProtocol '{busconfiguration.Protocol}' " +
                $"{nameof(BusConfigurationHalModel.EnabledRts)} '{busconfiguration.EnabledRts}' " +
                $"{nameof(BusConfigurationHalModel.Baud)} '{busconfiguration.Baud}' created.");


			// The internal reader sits at device address 1 on bus 1 and is flagged as a reader, a
			// flag that GetAllHardwareDevices copies into IsReader.
			var deviceconfiguration = DeviceConfigurationHalModel.Create(_deviceAddressReader, "InternalReader", true);
			busconfiguration.Devices.Add(deviceconfiguration);
            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBusConfigurationHalModelReader)} DeviceConfiguration Address '{deviceconfiguration.Address.ToString()}' created.");
            

			return busconfiguration;
        }

	
       
        
        private BusConfigurationHalModel CreateBusConfigurationHalModelExternalReader()
        {
            // The external reader bus number is one above the reader bus, i.e. bus 2, with its
            // device also at address 1. It gets no protocol, baud or RTS settings, so it always
            // keeps the values from Create.
            var busconfiguration = BusConfigurationHalModel.Create(this._busNoReader + 1);
            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBusConfigurationHalModelExternalReader)} BusConfiguration '{busconfiguration.Address.ToString()}' created.");

            var deviceconfiguration = DeviceConfigurationHalModel.Create(_deviceAddressReader, "ExternalReader", true);
            busconfiguration.Devices.Add(deviceconfiguration);
            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBusConfigurationHalModelExternalReader)} DeviceConfiguration Address '{busconfiguration.Address.ToString()}' created.");

            return busconfiguration;
        }
      


        /// <summary>
        /// Barcode scanning is fixed to USB mode with a constant vendor id string; no configuration
        /// or setting is read here.
        /// </summary>
        private BarcodeConfigurationHalModel CreateBarcodeConfigurationHalModel()
        {
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBarcodeConfigurationHalModel)} ...");

            var configuration = new BarcodeConfigurationHalModel
            {
                Mode = BarcodeModeHalTypeEnum.USB,
                VendorId = "0x0581"
            };

            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateBarcodeConfigurationHalModel)} created. Mode '{configuration.Mode.ToString()}' Vendor '{configuration.VendorId}'");

            return configuration;
        }


        private HardwareKonfigurationModel GetFingerprintConfigurationModel()
        {
			LORVENIATraceFormat(_logger, $"Enter {this.GetType().Name}.{nameof(this.GetFingerprintConfigurationModel)} ...");
			try
			{             
                // Only the first record returned by GetAll is used. An empty result throws, and
                // since this runs during the start, OnStart fails; the finally block writes the
                // leave trace on both paths.
                var hardwareParameterModel = _HardwareParameterService.GetAll().FirstOrDefault();
                if (hardwareParameterModel == null)
                {
                    throw new ArgumentException("hardwareParameterModel not found in database");
                }
                var configuration = _Mapper.Map<HardwareKonfigurationModel>(hardwareParameterModel);

                LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.CreateFingerprintConfigurationHalModel created. " +
                  $"MatchScoreMinimum '{configuration.FingerprintMatchScoreMinimum}' " +
                  $"SensorDeviceParameters '{configuration.FingerprintSensorDeviceParameters}'");

                return configuration;
            }
            finally
            {
                LORVENIATraceFormat(_logger, $"Leave {this.GetType().Name}.{nameof(this.GetFingerprintConfigurationModel)}");
            }
        }

        #endregion

        #region - Framework-Logik-Methoden -
        /// <summary>
        /// Every pair is applied even after a failure, so one rejected property does not block the
        /// rest. The result is true only when no pair failed, which includes an empty list; for
        /// example, three pairs with one rejected give errorCount 1 and false.
        /// </summary>
        protected override bool OnShowPage(List<KeyValuePair<string, string>> contentValues, string formName)
        {
            int errorCount = 0;

            // Nicht überlappen mit Aufrufen von OnSetPageProperty
            lock (_lockShowPage)
            {
                foreach (var keyValue in contentValues)
                {
                    if (!this.OnSetPageProperty(keyValue.Key, keyValue.Value))
                    {
                        errorCount++;
                    }
                }
            }

            return errorCount == 0;
        }

        public override void EnableBeep(int count, PortAktionTypesEnum aktionType)
        {
            try
            {
                LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableBeep)} Count '{count.ToString()}' ...");

                // When the AktuatorsBeep setting exists and IsEnabled is true, the method returns
                // without any action; a missing setting lets the beep run.
                var einstellung = this._EinstellungService.GetByName(EnumZTEinstellungNamen.AktuatorsBeep.ToString());
                if(einstellung != null && einstellung.IsEnabled) {
                    LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableBeep)} Pieper ist per Einstellung deaktiviert");
                    return; 
                }

                var action = this.CreateAktionBeep(count, aktionType);

                var myActions = ActionSetHalModel.Create(new ActionHalModel[] { action });
                var result = ExecActions(myActions);
                if (result)
                {
                    LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableBeep)} completed", count.ToString());
                }
                else
                {
                    LORVENIAError(_logger, $"{nameof(HardwareAdapter)}.{nameof(EnableBeep)} failed.");
                }
            }
            catch (Exception ex)
            {
                LORVENIAFatal(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableBeep)}", ex);
            }
        }

        /// <summary>
        /// Follows the EnableBeep pattern but without a settings check, and the HAL result is
        /// returned; any exception is logged and yields false.
        /// </summary>
        public override bool EnableRelais(int count, PortAktionTypesEnum aktionType)
        {
            try
            {
                LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableRelais)} Count '{count.ToString()}' ...");

                var executeAction = this.CreateAktionRelais(count, aktionType);

                var myActions = ActionSetHalModel.Create(new ActionHalModel[] { executeAction });
                bool result = ExecActions(myActions);
                if (result)
                {
                    LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableRelais)} completed", count.ToString());
                }
                else
                {
                    LORVENIAError(_logger, $"{nameof(HardwareAdapter)}.{nameof(EnableRelais)} failed.");
                }
                return result;
            }
            catch (Exception ex)
            {
                LORVENIAFatal(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(EnableRelais)}", ex);
            }
            return false;
        }

        /// <summary>
        /// Null values reach the frontend as empty strings. This method takes no lock itself;
        /// OnShowPage holds _lockShowPage around its calls.
        /// </summary>
        protected override bool OnSetPageProperty(string propertyName, string propertyValue)
        {
            string value = propertyValue ?? string.Empty;
            return this.SetFrontendPageProperty(propertyName, value);
        }


        public override Size GetDisplayResolution()
        {
            var size = new System.Drawing.Size();
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(GetDisplayResolution)} ...");
            try
            {
                // Any exception here, for example from reading ControllerInfoHalModel, is logged
                // and the default Size of 0 x 0 is returned instead of being thrown.
                size = this.MapDisplayHalTypeToSize(this.ControllerInfoHalModel.DisplayType);
                LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(GetDisplayResolution)}  '{size.ToString()}'");
            }
            catch (Exception ex)
            {
                LORVENIAFatal(_logger, nameof(HardwareAdapterZT) + "." + nameof(GetDisplayResolution), ex);
            }
            return size;
        }
        /// <summary>
        /// Builds one entry per device of every bus in the current module configuration and marks
        /// each one IsZT. DeviceAddress joins AddressPrefix, bus address, _AddressSeparator and
        /// device address; bus 2, device 1 gives AddressPrefix + "2" + _AddressSeparator + "1". It
        /// throws when the base holds no module configuration or no bus list.
        /// </summary>
        public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
        {
            if(_ModuleConfigurationHalModel == null) { throw new ArgumentNullException(nameof(_ModuleConfigurationHalModel)); }
            if(_ModuleConfigurationHalModel.BusConfigurations == null) { throw new ArgumentNullException(nameof(_ModuleConfigurationHalModel.BusConfigurations)); }

            var lst = new List<HardwareDeviceParameterDeviceModel>();

            foreach (var busconfiguration in _ModuleConfigurationHalModel.BusConfigurations)
            {
                // Buses whose device list is empty are skipped with a debug message and add no
                // entry.
                if(busconfiguration.Devices?.Count <= 0)
                {
                    LORVENIADebug(_logger, $"{nameof(HardwareAdapter)}.{nameof(GetAllHardwareDevices)}. no devices for Bus '{busconfiguration.Address.ToString()}' defined");
                    continue;
                }

                foreach(var deviceconfiguration in busconfiguration.Devices)
                {
                    var device = new HardwareDeviceParameterDeviceModel() { DeviceName = deviceconfiguration.Name,
                        DeviceAddress = $"{AddressPrefix}{busconfiguration.Address}{_AddressSeparator}{deviceconfiguration.Address}",
                        IsZT = true,
                        IsReader = deviceconfiguration.IsReader };

                    lst.Add(device);   
                }       
            }
            return lst.ToArray();
        }
        #endregion

        #region - Protected / Internal -

        /// <summary>
        /// A negative count is replaced by the integer value of ActionHalTypeEnum.Undefined before
        /// the action is built, while zero and positive counts pass through. The action targets bus
        /// 0, module _deviceAddressInternalDummy and port 4 with the mapped action type.
        /// </summary>
        private ActionHalModel CreateAktionBeep(int count, PortAktionTypesEnum aktionType) 
        {
            var aktionTyp = this.MapEnumPortAktionTypToActionHalType(aktionType);

            if (count < 0)
            {
                count = ((int)ActionHalTypeEnum.Undefined);
                LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateAktionBeep)} set to '{ActionHalTypeEnum.Undefined.ToString()}'");
            }

            var action = ActionHalModel.Create(this._busNoInternal, this._deviceAddressInternalDummy, this._PortNoInternalBeep, count, aktionTyp);
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateAktionBeep)} {nameof(ActionHalModel)} created. " +
                                                                                               $"Bus '{_busNoInternal.ToString()}' " +
                                                                                               $"Modul '{_deviceAddressInternalDummy.ToString()}' " +
                                                                                               $"Port '{_PortNoInternalBeep.ToString()}' " +
                                                                                               $"Count '{count.ToString()}' " +
                                                                                               $"{nameof(ActionHalModel.ActionType)} '{aktionTyp.ToString()}'");
            return action;
        }


        /// <summary>
        /// Built the same way as CreateAktionBeep, including the negative-count rule, but on port
        /// 11.
        /// </summary>
        private ActionHalModel CreateAktionRelais(int count, PortAktionTypesEnum aktionType)
        {
            var aktionTyp = this.MapEnumPortAktionTypToActionHalType(aktionType);

            if (count < 0)
            {
                count = ((int)ActionHalTypeEnum.Undefined);
                LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateAktionRelais)} set to '{ActionHalTypeEnum.Undefined.ToString()}'");
            }

            var action = ActionHalModel.Create(this._busNoInternal, this._deviceAddressInternalDummy, this._PortNoInternalRelais, count, aktionTyp);
            LORVENIATraceFormat(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(CreateAktionRelais)} {nameof(ActionHalModel)} created. " +
                                                                                              $"Bus '{_busNoInternal.ToString()}' " +
                                                                                              $"Modul '{_deviceAddressInternalDummy.ToString()}' " +
                                                                                              $"Port '{_PortNoInternalRelais.ToString()}' " +
                                                                                              $"Count '{count.ToString()}' " +
                                                                                              $"{nameof(ActionHalModel.ActionType)} '{aktionTyp.ToString()}'");
            return action;
        }

        private ActionHalTypeEnum MapEnumPortAktionTypToActionHalType(PortAktionTypesEnum portAktionTyp) 
        {
            // Blink maps to BlinkModuleTest and Double to BlinkModuleDuo; every other value,
            // including unnamed ones, falls back to ShortIn.
            var aktionTyp = portAktionTyp switch
            {
                PortAktionTypesEnum.Blink => ActionHalTypeEnum.BlinkModuleTest,
                PortAktionTypesEnum.Double => ActionHalTypeEnum.BlinkModuleDuo,
                _ => ActionHalTypeEnum.ShortIn,
            };
            return aktionTyp;
        }

        private Size MapDisplayHalTypeToSize(DisplayHalTypeEnum displayHalType)
        {
            // The returned width also selects the main QML file in
            // CreateStartModuleConfigurationModel.
            if(displayHalType == DisplayHalTypeEnum.Res800_480)
            {
                return new Size(800, 480);
            }

            // Any display type other than Res800_480 is treated as the 480x272 panel.
            return new Size(480, 272);
        }

        /// <summary>
        /// Retries the write up to the service's maximum count. For example, with a maximum of 3,
        /// failures on tries 1 and 2 and success on try 3, there are two double beeps and two 250
        /// ms pauses, then true is returned. A maximum of zero or less runs no try and returns
        /// false.
        /// </summary>
        public override bool WriteCardDataDesfire(MifareDesfireCardDataModel mifareDesfireCardDataModel)
        {
            if (mifareDesfireCardDataModel is null) { throw new ArgumentNullException(nameof(mifareDesfireCardDataModel)); }

            var result = false;
            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(WriteCardDataDesfire)} Identmedium '{mifareDesfireCardDataModel.IdentMedium}' enter ...");
            try
            {
                var maxCount = _DordalixMifareDesfireService.GetDordalixMaxRetryCount();
                lock (_lockWriteCard)
                {
                    // The card data is mapped once, outside the loop, using reader device address
                    // 1; each try then writes through the base overload on bus 1.
                    var mifareDesfireCardDataHal = MapMifareDesfireCardDataToMifareDesfireCardDataHalModel(this._deviceAddressReader, mifareDesfireCardDataModel);
                    for (int myCounter = 1; myCounter <= maxCount; myCounter++)
                    {
                        try
                        {
                            LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(WriteCardDataDesfire)} Identmedium '{mifareDesfireCardDataModel.IdentMedium}' try {myCounter.ToString()} ...");

                            result = this.WriteCardDataDesfire(_busNoReader, mifareDesfireCardDataHal);

                            // The first successful try returns at once, leaving the lock and
                            // running the finally log.
                            if (result) { return result; }

                            LORVENIAWarn(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(WriteCardDataDesfire)} try {myCounter.ToString()} failed");

                            // EnableBeep runs while the lock is held and checks the AktuatorsBeep
                            // setting, so it may stay silent. Task.Delay(250).Wait() blocks the
                            // calling thread, so other writers keep waiting through each pause.
                            this.EnableBeep(1, PortAktionTypesEnum.Double);
                            Task.Delay(250).Wait();
                        }
                        catch (Exception ex) {
                            LORVENIAFatal(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(WriteCardDataDesfire)} try {myCounter} failed", ex);
                        }
                    }

                    return result;
                }
            }          
            finally {
                LORVENIADebug(_logger, $"{nameof(HardwareAdapterZT)}.{nameof(WriteCardDataDesfire)} Identmedium '{mifareDesfireCardDataModel.IdentMedium}' leave. Ergebnis={result.ToString()}");
            }
        }


        /// <summary>
        /// Legacy-Methode. Liest ReaderType aus der Identity.xml.
        /// Mapping ist in dieser Methode gekapselt.
        /// (Quasi nur für lokale Entwicklungszwecke gedacht)
        /// </summary>
        [Obsolete("Abwärtskompatibilität. ReaderProtocol aus Identity.xml")]
        private SystemconfigBusModel? GetSystemconfigBusFromIdentity()
        {
            // The identity's ReaderType is mapped to a protocol by GetReaderProtocolType before
            // the check below.
            var identity = _DeviceIdentityService.GetDeviceIdentity();
            var type = this.GetReaderProtocolType(identity.ReaderType);

            // Only the PromassDordalixRS485 reader type from the identity yields a bus setting. Every
            // other type leaves the reader bus on its default protocol.
            if (type != ReaderProtocolHalTypeEnum.PromassDordalixRS485)
            {
                //no systemconfig-entry available - default protocol
                return null;
            }

            // Only the protocol name and RTS off are set; Baud is not assigned here.
            return new SystemconfigBusModel() { ProtocolType = type.ToString(), RtsEnabled = false };
        }

        /// <summary>
        /// Liest Reader1-Protocol-Einstellung aus der Systemconfig (XML).
        /// </summary>
        private SystemconfigBusModel? GetSystemconfigBus()
        {
            var systemconfig = _SystemconfigGetHandler.Get();
            // Without any Busprotocols the result is null, and
            // CreateBusConfigurationHalModelReader falls back to the identity.
            if(systemconfig.Busprotocols == null) { return null; }

            // Only the first entry for the reader bus (BusId 1) is used; entries for other buses
            // are ignored here.
            var busprotocolReader = systemconfig.Busprotocols.FirstOrDefault(b => b.BusId == this._busNoReader );

            if(busprotocolReader != null)
            {
                // An unparsable ProtocolType throws, and because this runs during the start,
                // OnStart fails rather than using a default.
                bool result = Enum.TryParse(busprotocolReader.ProtocolType, true, out ReaderProtocolHalTypeEnum _);
                if (!result)
                { 
                    throw new Exception($"Systemconfig invalid. BusProtocol-Value '{busprotocolReader.ProtocolType}' invalid for Enum '{nameof(ReaderProtocolHalTypeEnum)}'. BusId '{_busNoReader}'");
                }
            }

            // Null when no entry exists for bus 1, otherwise the validated entry itself.
            return busprotocolReader;
        }

        #endregion
        #endregion
    }
}
