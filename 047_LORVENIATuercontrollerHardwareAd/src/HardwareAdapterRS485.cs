/*
 * Controls door-controller devices on RS485 buses through the base hardware adapter. A stored list
 * of devices becomes a module configuration of buses and their devices. Business actions become
 * HAL port action sets or DESFire card writes, and bus info read back becomes device status
 * models. Init, or InitScanAllDevice for a full scan, stores the device list and then calls Start;
 * the start hook, status lookups and device listing all read that list, so Init must come first,
 * and Deinit clears it. Address strings are split into bus and device numbers for the hardware and
 * joined back for lookups.
 */
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;

using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using HardwareAdapterBase = LORVENIA.Base.HardwareAdapter.Adapters.HardwareAdapter;
using MifareDesfireCardDataModel = RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models.MifareDesfireCardDataModel;

namespace LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter
{
    /// <summary>
    /// Implements both the door-controller and the base hardware adapter interfaces on top of the
    /// shared base adapter. Per-instance state is the stored device list and a flag that marks scan
    /// mode.
    /// </summary>
    public class HardwareAdapterRS485 : HardwareAdapterBase, LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface.IHardwareAdapter, LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.IHardwareAdapter
    {
        /// <summary>
        /// Number of device addresses per bus: scan mode generates device addresses 0 to 15 on
        /// every bus.
        /// </summary>
        private readonly int _BusAdressenAnzahl = 16;
        /// <summary>
        /// Quality sensitivity given to every bus configuration, but only while scan mode is
        /// active; normal starts leave the value from BusConfigurationHalModel.Create.
        /// </summary>
        private readonly int _BusScanSensitivity = 2;

        /// <summary>
        /// Set by InitScanAllDevice before Start and reset by DeinitScanAllDevice, so
        /// CreateStartModuleConfigurationModel can tell a scan start from a normal one.
        /// </summary>
        private bool _BusScanInitialized = false;
        /// <summary>
        /// Devices the adapter was started with. Null until Init or InitScanAllDevice and again
        /// after Deinit; OnStart and GetAllHardwareDevices throw while it is null.
        /// </summary>
        private HardwareGeraeteModel[]? _HardwareGeraete = null;

        /// <summary>
        /// Prepended to each device address in GetAllHardwareDevices, so a stored address is
        /// reported with this prefix in front.
        /// </summary>
        protected override string AddressPrefix { get => "TC"; }

        public HardwareAdapterRS485(ITransponderEinstellungenService transponderEinstellungenService, IEreignisModelFactory ereignisModelFactory, ISystemconfigGetHandler systemconfigGetHandler)
            : base(transponderEinstellungenService, ereignisModelFactory, systemconfigGetHandler)
        {

        }

        /// <summary>
        /// Stores the devices before calling Start, because the start hook builds the bus
        /// configuration from this list. A null list throws before anything is stored or started.
        /// </summary>
        public void Init(HardwareGeraeteModel[] hardwareGeraete)
        {
            _HardwareGeraete = hardwareGeraete ?? throw new ArgumentNullException(nameof(hardwareGeraete));

            Start();
        }

        /// <summary>
        /// Start hook: it needs the device list set by Init or InitScanAllDevice and throws without
        /// it. It turns the list into a module configuration and throws if StartModules reports
        /// failure, so a failed start is never silent.
        /// </summary>
        protected override void OnStart()
        {
            if (_HardwareGeraete == null) throw new ArgumentNullException($"{nameof(_HardwareGeraete)} is not initialzied. Run Init before");

            ModuleConfigurationHalModel startModuleConfigurationHalModel = CreateStartModuleConfigurationModel(_HardwareGeraete);

            if (!StartModules(startModuleConfigurationHalModel))
            {
                throw new System.Exception($"{nameof(HardwareAdapterRS485)}.{nameof(OnStart)} Adapter '{nameof(HardwareAdapterRS485)}' {nameof(StartModules)}");
            }
        }

        /// <summary>
        /// Stoppt den Treiber
        /// </summary>
        public void Deinit()
        {
            // Stop runs inside try so the device list is cleared even if stopping throws; after
            // that, the adapter must be initialised again before it can start.
            try
            {
                Stop();
            }
            finally
            {
                _HardwareGeraete = null;
            }
        }

        /// <summary>
        /// Ausführung der Aktionen auf der Hardware
        /// </summary>
        public void ExecuteAktionen(AktionModel[]? aktionModels)
        {
            // A null or empty action array only logs and returns, so nothing is sent to the
            // hardware.
            if (aktionModels == null || aktionModels.Length == 0)
            {
                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteAktionen)} actions null or empty");
                return;
            }

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteAktionen)} AktionModels '{{0}}' ...", aktionModels.Length.ToString());

            //NOTIZ: Hardware kann z.Z. nur eine Art von Aktionen pro Datumspakage verarbeiten
            foreach (EnumBodyType? enumBodyType in Enum.GetValues(typeof(EnumBodyType)))
            {
                // Loops over every declared body type and filters the actions for each one. All
                // port actions for one call therefore go out as a single action set, and each card
                // write goes out alone. Example: three port actions and one DESFire write lead to
                // one ExecutePortAktionen call with three actions and one
                // ExecuteWriteCardDataDesfire call. Actions of other body types reach the default
                // branch and are dropped.
                switch (enumBodyType)
                {
                    case EnumBodyType.ExecPortAction:
                        {
                            AktionModel[] portActions = aktionModels!.Where(a => a.BodyType == enumBodyType).ToArray();
                            if (portActions == null || portActions.Length == 0)
                            {
                                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteAktionen)} {nameof(EnumBodyType)} '{{0}}' no actions for this type", enumBodyType.ToString());
                            }
                            else
                            {
                                ExecutePortAktionen(portActions);
                            }

                            break;
                        }
                    case EnumBodyType.WriteCard_Data_Desfire:
                        {
                            AktionModel[] cardDataActions = aktionModels!.Where(a => a.BodyType == enumBodyType).ToArray();
                            // Card writes are sent one at a time; the bool result of each write is
                            // not looked at here, so a failed write does not stop the ones after
                            // it.
                            foreach (AktionModel? modelCardData in cardDataActions)
                            {
                                ExecuteWriteCardDataDesfire(modelCardData);
                            }

                            break;
                        }
                    default:
                        {
                            _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteAktionen)} {nameof(EnumBodyType)} not supported. Ignore");
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Converts the port actions into one HAL action set and sends it in a single ExecActions
        /// call. Any exception, during conversion or sending, is logged as fatal and not rethrown,
        /// so ExecuteAktionen continues with the other body types.
        /// </summary>
        private void ExecutePortAktionen(AktionModel[] portActions)
        {
            try
            {
                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecutePortAktionen)} ...");

                ActionSetHalModel actionSetHalModel = CreateAktionenRS485(portActions);

                bool result = ExecActions(actionSetHalModel);

                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecutePortAktionen)} PortAktionSet mit '{{0}}' Aktionen an Hardware gesendet. Ergebnis {{1}}", portActions.Length.ToString(), result.ToString());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(HardwareAdapterRS485)}.{nameof(ExecutePortAktionen)}", ex);
            }
        }

        /// <summary>
        /// Builds the HAL action set entry by entry. An entry is skipped if it drives the horn in
        /// assembly mode, has a blank address, or has an address that cannot be parsed or throws
        /// while parsing. The other entries keep their order. Example: four actions, one with an
        /// empty address, give a set of three.
        /// </summary>
        private ActionSetHalModel CreateAktionenRS485(AktionModel[] aktionSet)
        {
            List<ActionHalModel> actionHalModels = new();

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} creating '{{0}}' actions ...", aktionSet.Length.ToString());

            if (aktionSet == null || aktionSet.Length == 0)
            {
                _logger.LORVENIAWarn($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} ActionSet ist null or empty. No actions created.");
                return ActionSetHalModel.Create();
            }

            foreach (AktionModel aktionModel in aktionSet)
            {
                // While assembly mode is active, actions on port 4 (the horn, as the inline note
                // says) are dropped so that the horn stays silent.
                if (HardwareService.IsMontageModusAktiv && aktionModel.PortNr == 4) //Hupe
                {
                    _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} MontageModus aktiv. Deaktiviere Hupe");
                    continue;
                }

                if (string.IsNullOrWhiteSpace(aktionModel?.Adresse))
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} PortAktionsTyp '{{0}}' address null or empty. ignore action", null, aktionModel!.PortAktionsTyp.ToString());
                    continue;
                }

                int busAdresse;
                int deviceAdresse;
                try
                {
                    // Splits the address string into bus and device numbers. Both a false result
                    // and an exception count as an addressing error, and only that action is
                    // skipped.
                    if (!ParseBusDevice485Address(aktionModel!.Adresse, out busAdresse, out deviceAdresse))
                    {
                        _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} Fehler bei Adressierung. PortAktionsTyp '{{0}}' Port {{1}} ignore action", null, aktionModel.PortAktionsTyp.ToString(), aktionModel.PortNr.ToString());
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} Fehler bei Adressierung. PortAktionsTyp '{{0}}' Port {{1}} ignore action", ex, aktionModel.PortAktionsTyp.ToString(), aktionModel.PortNr.ToString());
                    continue;
                }

                // The action kind follows the mapping below. Port number and duration are taken
                // unchanged from the business action.
                ActionHalTypeEnum actionType = MapEnumPortAktionTypToActionHalType(aktionModel.PortAktionsTyp);

                ActionHalModel actionHalModel = ActionHalModel.Create(
                    busAdresse,
                    deviceAdresse,
                    aktionModel.PortNr,
                    aktionModel.Dauer,
                    actionType);
                actionHalModels.Add(actionHalModel);

                _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} action created. Bus={{0}}; Address={{1}}; Port={{2}}; ActionType={{3}}; Duration={{4}};",
                    actionHalModel.BusAddress.ToString(), actionHalModel.DeviceAddress.ToString(), actionHalModel.PortNumber.ToString(), actionHalModel.ActionType.ToString(), actionHalModel.Action.ToString());
            }

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(CreateAktionenRS485)} '{{0}}' actions created.", actionHalModels.Count.ToString());
            return ActionSetHalModel.Create(actionHalModels.ToArray());
        }

        /// <summary>
        /// Maps the business port action type onto one of the HAL action kinds. Any type not
        /// listed, including the switch-off types, becomes Port_disable.
        /// </summary>
        private ActionHalTypeEnum MapEnumPortAktionTypToActionHalType(EnumPortAktionTyp portAktionTyp)
        {
            switch (portAktionTyp)
            {
                case EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten:
                case EnumPortAktionTyp.ZutrittFreiSignalZeitdauerEinschalten:
                case EnumPortAktionTyp.ZutrittVerweigertSignalZeitdauerEinschalten:
                case EnumPortAktionTyp.EmaRelaisScharfEinschalten:
                case EnumPortAktionTyp.TuerOffenAlarmZeitdauerEinschalten:
                case EnumPortAktionTyp.EmaScharfSingnalisierenEinschalten:
                case EnumPortAktionTyp.SabotageAlarmZeitdauerEinschalten:
                case EnumPortAktionTyp.AlarmZeitdauerEinschalten:
                case EnumPortAktionTyp.PortZeitdauerEinschalten:
                case EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten:
                case EnumPortAktionTyp.CardDataWriteSuccessZeitdauerEinschalten:
                case EnumPortAktionTyp.CardDataWriteRepeatFailedZeitdauerEinschalten:
                    // Every switch-on for a duration, whether relay, signal light, horn or alarm,
                    // becomes a plain port enable for the duration of the action.
                    return ActionHalTypeEnum.Port_enable;
                // Sequence variants of the same outputs map to Port_sequenz rather than to a
                // simple timed enable.
                case EnumPortAktionTyp.TuerRelaisSequenzEinschalten:
                case EnumPortAktionTyp.ZutrittFreiSignalSequenzEinschalten:
                case EnumPortAktionTyp.ZutrittVerweigertSignalSequenzEinschalten:
                case EnumPortAktionTyp.TuerOffenAlarmSequenzEinschalten:
                case EnumPortAktionTyp.SabotageAlarmSequenzEinschalten:
                case EnumPortAktionTyp.AlarmSequenzEinschalten:
                case EnumPortAktionTyp.PortSequenzEinschalten:
                case EnumPortAktionTyp.CardDataWriteSuccessSequenzEinschalten:
                case EnumPortAktionTyp.CardDataWriteFailedSequenzEinschalten:
                    return ActionHalTypeEnum.Port_sequenz;
                case EnumPortAktionTyp.TuerRelaisDauerfreiEinschalten:
                case EnumPortAktionTyp.ZutrittDauerfreiSignalEinschalten:
                case EnumPortAktionTyp.FahrstuhlRelaisDauerfreiEinschalten:
                    // Permanent release stays on until the port is switched off again.
                    return ActionHalTypeEnum.Infinite;
                // Closing a radio connection is passed through as its own HAL action kind and is
                // not treated as a port action.
                case EnumPortAktionTyp.CloseRadioConnection:
                    return ActionHalTypeEnum.CloseRadioConnection;
                default:
                    // Switching off, and the monitoring types that are no output action, disable
                    // the port.
                    return ActionHalTypeEnum.Port_disable;
            }
        }

        /// <summary>
        /// Scan fuer alle Bus- und Device- Adressen durchfuehren
        /// </summary>
        public GeraeteStatusModel[] GetAllGeraeteStatus()
        {
            // _ModuleConfigurationHalModel belongs to the base adapter; when it is null the
            // adapter counts as not running, so the status scan throws instead of returning an
            // empty result.
            if (_ModuleConfigurationHalModel == null)
            {
                throw new InvalidOperationException($"{nameof(HardwareAdapterRS485)} not running");
            }

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(GetAllGeraeteStatus)} ...");

            List<GeraeteStatusModel> allStatusModels = new List<GeraeteStatusModel>();
            // Asks each configured bus in turn. A bus that returns null is logged and skipped, so
            // the result holds the states of all buses that did answer, possibly none.
            foreach (var busConfigurationHalModel in _ModuleConfigurationHalModel.BusConfigurations)
            {
                GeraeteStatusModel[]? statusModels = GetGeraeteStatus(busConfigurationHalModel.Address);
                if (statusModels == null)
                {
                    _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(GetAllGeraeteStatus)} GetBusState returned null for BusAddress '{{0}}'", busConfigurationHalModel.Address.ToString());
                    continue;
                }
                allStatusModels.AddRange(statusModels);
                _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(GetAllGeraeteStatus)} '{{0}}' states received for BusAddress '{{1}}'", statusModels.Length.ToString(), busConfigurationHalModel.Address.ToString());
            }

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(GetAllGeraeteStatus)} '{{0}}' states received and completed", allStatusModels.Count.ToString());
            return allStatusModels.ToArray();
        }

        /// <summary>
        /// Scan aller Busadressen und Deviceadressen 
        /// </summary>
        public override string[] ScanAllDevice()
        {
            // Reset comes first, then a blocking wait of 80000 ms (80 seconds) on the calling
            // thread, and only then are the states read. The adapter must be running, usually
            // through InitScanAllDevice, or GetAllGeraeteStatus throws.
            Reset();

            _logger.LORVENIADebug("HardwareAdapterRS485Base.Scan Warte auf Ergebnisse ...");
            System.Threading.Thread.Sleep(80000);

            GeraeteStatusModel[]? allStatus = GetAllGeraeteStatus();
            if (allStatus == null)
            {
                _logger.LORVENIAError("HardwareAdapterRS485Base.Scan GetAllGeraeteStatus returned null");
                return new string[0];
            }

            // Only devices whose quality maps to Online count as found, which is quality above 60;
            // Maintanance, Schadhaft and Offline devices are left out of the scan result.
            var addressen = allStatus!.Where(g => g.Status == GeraeteStatusEnumV2.Online).Select(g => g.Adresse).ToArray();
            _logger.LORVENIAInfo("HardwareAdapterRS485Base.Scan RS485-Hardwarescan liefert '{0}' gefundene Geraete.", addressen.Length.ToString());
            return addressen;
        }

        /// <summary>
        /// Fügt Scan-Devices für alle möglichen Ader-Adressen hinzu
        /// </summary>
        public override void InitScanAllDevice()
        {
            // Replaces whatever device list was stored with one generated entry for every possible
            // address, so a scan also reaches devices that are not configured.
            HardwareGeraeteModel[] hardwareGeraete = GetAllHardwareGeraeteForScan(); //Init mit allen verfuegbaren Geraeten
            _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(InitScanAllDevice)} with all devices");
            _HardwareGeraete = hardwareGeraete ?? throw new ArgumentNullException(nameof(hardwareGeraete));
            // The flag must be set before Start, because the start hook reads it to give each bus
            // the scan sensitivity.
            _BusScanInitialized = true;
            Start();
        }

        public override void DeinitScanAllDevice()
        {
            // Deinit clears the device list, and the finally block turns scan mode off even if
            // stopping throws.
            try
            {
                Deinit();
            }
            finally
            {
                _BusScanInitialized = false;
            }
        }

        /// <summary>
        /// Lists the stored devices for callers of the base adapter. Devices with a blank address
        /// are logged and left out, and every entry is marked as a door-controller device.
        /// </summary>
        public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
        {
            if (_HardwareGeraete == null) throw new ArgumentNullException($"{nameof(_HardwareGeraete)} is not initialzied.");

            List<HardwareDeviceParameterDeviceModel> hdpdmList = new List<HardwareDeviceParameterDeviceModel>();
            foreach (HardwareGeraeteModel hardwareGeraeteModel in _HardwareGeraete)
            {
                if (string.IsNullOrWhiteSpace(hardwareGeraeteModel.Geraet?.Adresse)) // RS485: Adresse ist die Geraeteadresse das ReaderBox
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(GetAllHardwareDevices)} Geräteadresse null or empty.");
                    continue;
                }

                // RFID &  Port TC IsReader = true/false
                bool isReader = IsReader(hardwareGeraeteModel);

                HardwareDeviceParameterDeviceModel hdpdm = new HardwareDeviceParameterDeviceModel
                {
                    DeviceName = hardwareGeraeteModel.Geraet.Name,
                    DeviceAddress = AddressPrefix + hardwareGeraeteModel.Geraet.Adresse,
                    IsTC = true,
                    IsReader = isReader
                };
                hdpdmList.Add(hdpdm);
            }

            return hdpdmList.ToArray();
        }



        /// <summary>
        /// Generates one device for every bus and device address pair. Example: BusMaxCount 4 gives
        /// buses 1 to 4 with devices 0 to 15 each, so 64 generated devices. The address string is
        /// joined by the event-model factory with the adapter's separator, the same way status
        /// lookups join it later.
        /// </summary>
        private HardwareGeraeteModel[] GetAllHardwareGeraeteForScan()
        {
            List<HardwareGeraeteModel> hardwareGeraete = new();

            int busAnzahl = ControllerInfoHalModel.BusMaxCount;

            _logger.LORVENIADebug($"HardwareAdapterRS485Base.{nameof(GetAllHardwareGeraeteForScan)} Busanzahl '{{0}}' ...", busAnzahl.ToString());
            //NOTIZ: Busanzahl gemaess Info *** nicht *** neu ermitteln. Nur MaxCount geben Aufschluss wie die einzelnen Geräte adressiert werden 
            for (int busAdresse = 1; busAdresse <= busAnzahl; busAdresse++)
            {
                // Device addresses start at 0 while bus addresses start at 1, as the two loop
                // bounds show.
                for (int deviceAdresse = 0; deviceAdresse < _BusAdressenAnzahl; deviceAdresse++)
                {
                    string geraeteAdresse = EreignisModelFactory.ConcateBusDevice485Address(busAdresse, deviceAdresse, _AddressSeparator);
                    HardwareGeraeteModel h = new HardwareGeraeteModel()
                    {
                        Geraet = new GeraeteModel()
                        {
                            Name = "GeneratedDevice " + geraeteAdresse,
                            Adresse = geraeteAdresse
                        }
                    };
                    hardwareGeraete.Add(h);
                }
            }

            _logger.LORVENIADebug($"HardwareAdapterRS485Base.{nameof(GetAllHardwareGeraeteForScan)} Anzahl Geraete '{{0}}' ...", hardwareGeraete.Count.ToString());
            return hardwareGeraete.ToArray();
        }

        /// <summary>
        /// Groups the devices by bus number. The first device seen on a bus creates that bus's
        /// configuration, and later devices join it, so the buses appear in the order their first
        /// device appears. Devices with a blank or unparseable address are logged and skipped.
        /// Example: addresses on buses 1, 2, 1 give two bus configurations, the first with two
        /// devices. Nothing here removes a device entry that appears twice.
        /// </summary>
        protected ModuleConfigurationHalModel CreateStartModuleConfigurationModel(HardwareGeraeteModel[] hardwareGeraeteModels)
        {
            if (hardwareGeraeteModels == null) throw new ArgumentNullException(nameof(hardwareGeraeteModels));

            List<BusConfigurationHalModel> busCollection = new();

            foreach (HardwareGeraeteModel hardwareGeraeteModel in hardwareGeraeteModels)
            {
                if (string.IsNullOrWhiteSpace(hardwareGeraeteModel.Geraet?.Adresse)) // RS485: Adresse ist die Geraeteadresse das ReaderBox
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}. Geräteadresse null or empty. Wird nicht initialisiert.");
                    continue;
                }

                int busAddress;
                int deviceAddress;
                try
                {
                    if (!ParseBusDevice485Address(hardwareGeraeteModel.Geraet.Adresse, out busAddress, out deviceAddress))
                    {
                        _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}. Fehler bei Adressierung RS485 Gerät '{{0}}'. Wird nicht initialisiert.", null, hardwareGeraeteModel.Geraet.Name);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}. Fehler bei Adressierung RS485 Gerät '{{0}}'. Wird nicht initialisiert.", ex, hardwareGeraeteModel.Geraet.Name);
                    continue;
                }

                // Linear search by bus number; with at most a few buses, this keeps a single
                // configuration per bus.
                BusConfigurationHalModel? busInBusCollection = busCollection!.FirstOrDefault(b => b.Address == busAddress);
                if (busInBusCollection == null) //first device for this bus
                {
                    busInBusCollection = BusConfigurationHalModel.Create(busAddress);
                    if (_BusScanInitialized)
                    {
                        busInBusCollection.QualitySensitivity = _BusScanSensitivity;
                    }

                    busCollection.Add(busInBusCollection);
                    _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}. BusConfiguration '{{0}}' created.", busAddress.ToString());
                }

                // RFID &  Port TC IsReader = true/false
                bool isReader = IsReader(hardwareGeraeteModel);

                // The device name and the reader flag travel to the hardware configuration
                // together with the device address.
                DeviceConfigurationHalModel deviceConfigurationHalModel = DeviceConfigurationHalModel.Create(deviceAddress, hardwareGeraeteModel.Geraet.Name, isReader);
                busInBusCollection.Devices.Add(deviceConfigurationHalModel);
                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}. DeviceConfiguration Address '{{0}}' Bus '{{1}}' created.", deviceAddress.ToString(), busInBusCollection.Address.ToString());
            }

            ModuleConfigurationHalModel moduleConfigurationHalModel = new()
            {
                BusConfigurations = busCollection.ToArray()
            };

            _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}. ModuleConfiguration created. Bus-Count '{{0}}'", busCollection.Count.ToString());
            return moduleConfigurationHalModel;
        }

        /// <summary>
        /// Reads the device info of one bus and turns each reported device into a status model.
        /// Returns null when the bus info or its device list is missing, and throws for a negative
        /// bus address.
        /// </summary>
        private GeraeteStatusModel[]? GetGeraeteStatus(int busAddress)
        {
            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} BusAddress '{{0}}' ...", busAddress.ToString());
            if (busAddress < 0) throw new ArgumentOutOfRangeException(nameof(busAddress));

            BusInfoHalModel? busInfoHalModel = GetHWInfoBusDevices(busAddress);
            if (busInfoHalModel == null)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} received {nameof(busInfoHalModel)} null");
                return null;
            }

            if (busInfoHalModel.Devices == null)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} received {nameof(busInfoHalModel)}.Devices null");
                return null;
            }

            List<GeraeteStatusModel> states = new();

            foreach (DeviceInfoHalModel deviceInfoHalModel in busInfoHalModel.Devices)
            {
                try
                {
                    // Joins bus and device number back into an address string in the same format
                    // as the stored list, so the lookup below can find the configured device.
                    string geraeteAdresse = EreignisModelFactory.ConcateBusDevice485Address(busInfoHalModel.Address, deviceInfoHalModel.Address, _AddressSeparator);

                    // The address comparison ignores case. Reported devices with no matching
                    // stored device are logged and skipped, and so is a single device whose
                    // handling throws, so the other devices of the bus are still processed.
                    HardwareGeraeteModel? hardwareGeraet = _HardwareGeraete!.FirstOrDefault(h => geraeteAdresse.Equals(h.Geraet!.Adresse, StringComparison.OrdinalIgnoreCase));
                    if (hardwareGeraet == null)
                    {
                        _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} HardwareGeraet Address '{{0}}' not found in _HardwareGeraete", null, geraeteAdresse);
                        continue;
                    }

                    GeraeteStatusModel geraeteStatusModel = CreateGeraeteStatusModel(deviceInfoHalModel, hardwareGeraet);
                    states.Add(geraeteStatusModel);
                    _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} GeraeteStatusModel created. Adresse '{{0}}' Name '{{1}}'Status '{{2}}'", geraeteStatusModel.Adresse.ToString(), geraeteStatusModel.Name, geraeteStatusModel.Status.ToString());
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} BusAddress '{busAddress}' DeviceAddress '{deviceInfoHalModel?.Address}'", ex);
                }
            }

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(GetGeraeteStatus)} BusAddress '{{0}}' '{{1}}' states received", busAddress.ToString(), states.Count.ToString());
            return states.ToArray();
        }

        /// <summary>
        /// Combines the reported device info with the stored device data. Identity (address, name,
        /// ids) comes from the stored device, and the status comes from the reported quality.
        /// </summary>
        private GeraeteStatusModel CreateGeraeteStatusModel(DeviceInfoHalModel deviceInfoHalModel, HardwareGeraeteModel hardwareGeraet)
        {
            if (deviceInfoHalModel == null) throw new ArgumentNullException(nameof(deviceInfoHalModel));
            if (hardwareGeraet == null) throw new ArgumentNullException(nameof(deviceInfoHalModel));

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(CreateGeraeteStatusModel)} DeviceAddress '{{0}}' Name '{{1}}' state received." +
                $"DeviceType '{{2}}' IOType '{{3}}' ReaderType '{{4}}' Keyboard '{{5}}' Firmware '{{6}}' Quality '{{7}}'",
                deviceInfoHalModel.Address.ToString(),
                hardwareGeraet.Geraet.Name,
                deviceInfoHalModel.Type.ToString(),
                deviceInfoHalModel.IoBoxType.ToString(),
                deviceInfoHalModel.ReaderType.ToString(),
                deviceInfoHalModel.HasKeyboard.ToString(),
                deviceInfoHalModel.SoftwareVersion,
                deviceInfoHalModel.Quality.ToString());

            GeraeteInfoModel geraeteInfoModel = CreateGeraeteInfoModel(deviceInfoHalModel, hardwareGeraet);

            GeraeteStatusModel geraeteStatusModel = new GeraeteStatusModel()
            {
                Adresse = hardwareGeraet.Geraet.Adresse,
                Name = hardwareGeraet!.Geraet.Name,
                RefIdGeraet = hardwareGeraet.Geraet!.Id,
                RefIdProfilTuerController = hardwareGeraet.Geraet.RefIdProfilTuerController,
                Status = MapDeviceHalQualityToGeraeteStatus(deviceInfoHalModel.Quality),
                Info = geraeteInfoModel,
            };
            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.GetBusDeviceStates GeraeteStatusModel created. Adresse '{{0}}' Name '{{1}}' Status='{{2}}'%",
                geraeteStatusModel.Adresse.ToString(), geraeteStatusModel.Name, geraeteStatusModel.Status.ToString());

            return geraeteStatusModel;
        }

        /// <summary>
        /// Builds the descriptive info part of a status. Enum values are written out as strings;
        /// the firmware text is trimmed, and a blank one becomes null.
        /// </summary>
        private GeraeteInfoModel CreateGeraeteInfoModel(DeviceInfoHalModel deviceInfoHalModel, HardwareGeraeteModel hardwareGeraet)
        {
            if (deviceInfoHalModel == null) throw new ArgumentNullException(nameof(deviceInfoHalModel));
            if (hardwareGeraet == null) throw new ArgumentNullException(nameof(deviceInfoHalModel));

            IoBoxHalTypeEnum ioBoxType;
            // Values the hardware sends outside the defined enum range become Unknown, so the info
            // strings below hold a known name and never a raw number.
            if (Enum.IsDefined(typeof(IoBoxHalTypeEnum), deviceInfoHalModel.IoBoxType))
            {
                ioBoxType = deviceInfoHalModel.IoBoxType;
            }
            else
            {
                ioBoxType = IoBoxHalTypeEnum.Unknown;
                _logger.LORVENIAWarn($"{nameof(HardwareAdapterRS485)}.{nameof(CreateGeraeteInfoModel)} unknown value '{{0}}' for {nameof(IoBoxHalTypeEnum)} received", deviceInfoHalModel.IoBoxType.ToString());
            }

            DeviceHalTypeEnum deviceType;
            if (Enum.IsDefined(typeof(DeviceHalTypeEnum), deviceInfoHalModel.Type))
            {
                deviceType = deviceInfoHalModel.Type;
            }
            else
            {
                deviceType = DeviceHalTypeEnum.Unknown;
                _logger.LORVENIAWarn($"{nameof(HardwareAdapterRS485)}.{nameof(CreateGeraeteInfoModel)} unknown value '{{0}}' for {nameof(DeviceHalTypeEnum)} received", deviceInfoHalModel.Type.ToString());
            }

            ReaderHalTypeEnum rfReaderType;
            if (Enum.IsDefined(typeof(ReaderHalTypeEnum), deviceInfoHalModel.ReaderType))
            {
                rfReaderType = deviceInfoHalModel.ReaderType;
            }
            else
            {
                rfReaderType = ReaderHalTypeEnum.Unknown;
                _logger.LORVENIAWarn($"{nameof(HardwareAdapterRS485)}.{nameof(CreateGeraeteInfoModel)} unknown value '{{0}}' for {nameof(ReaderHalTypeEnum)} received", deviceInfoHalModel.ReaderType.ToString());
            }

            GeraeteInfoModel geraetInfoModel = new GeraeteInfoModel()
            {
                Adresse = hardwareGeraet.Geraet.Adresse,
                RefIdGeraet = hardwareGeraet.Geraet!.Id,
                RefIdProfilTuerController = hardwareGeraet.Geraet.RefIdProfilTuerController,

                Firmware = string.IsNullOrWhiteSpace(deviceInfoHalModel.SoftwareVersion) ? null : deviceInfoHalModel.SoftwareVersion.Trim(),
                IOBox = ioBoxType.ToString(),
                GeraeteTyp = deviceType.ToString(),
                RFIDLeser = rfReaderType.ToString(),
                Tastatur = deviceInfoHalModel.HasKeyboard.ToString(),
            };

            _logger.LORVENIATraceFormat($"{nameof(HardwareAdapterRS485)}.{nameof(CreateGeraeteInfoModel)} GeraeteInfoModel created. Adresse '{{0}}' RefIdGeraet '{{1}}'" +
                $"DeviceType '{{2}}' IOType '{{3}}' ReaderType '{{4}}' Keyboard '{{5}}' Firmware '{{6}}'",
            geraetInfoModel.Adresse, geraetInfoModel.RefIdGeraet.ToString(), geraetInfoModel.GeraeteTyp,
                geraetInfoModel.IOBox, geraetInfoModel.RFIDLeser, geraetInfoModel.Tastatur, geraetInfoModel.Firmware);
            return geraetInfoModel;
        }

        /// <summary>
        /// Turns the reported link quality into a status. Above 60 is Online, 31 to 60 is
        /// Maintanance, exactly 0 is Offline, and every other value, including 1 to 30 and negative
        /// values, is Schadhaft. Example: 45 gives Maintanance, 12 gives Schadhaft.
        /// </summary>
        private GeraeteStatusEnumV2 MapDeviceHalQualityToGeraeteStatus(int qualitity)
        {
            GeraeteStatusEnumV2 deviceHalStateEnum;
            if (qualitity > 60)
            {
                deviceHalStateEnum = GeraeteStatusEnumV2.Online;
            }
            else if (qualitity > 30)
            {
                deviceHalStateEnum = GeraeteStatusEnumV2.Maintanance;
            }
            else if (qualitity == 0)
            {
                deviceHalStateEnum = GeraeteStatusEnumV2.Offline;
            }
            else
            {
                deviceHalStateEnum = GeraeteStatusEnumV2.Schadhaft;
                return deviceHalStateEnum;
            }
            return deviceHalStateEnum;
        }

        /// <summary>
        /// Schreiben der Datenaktionen auf Transponder
        /// </summary>
        private bool ExecuteWriteCardDataDesfire(AktionModel? writeCardDataAction)
        {
            // A missing action or body returns false without touching the hardware.
            if (writeCardDataAction == null)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} aktionModel = null");
                return false;
            }

            if (writeCardDataAction.Body == null)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} aktionModel.{nameof(writeCardDataAction.Body)} = null");
                return false;
            }

            _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} ...");

            int busAdresse;
            int deviceAdresse;
            try
            {
                // An address that cannot be parsed, or that throws while parsing, ends the write
                // with false.
                if (!ParseBusDevice485Address(writeCardDataAction.Adresse, out busAdresse, out deviceAdresse))
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} Fehler bei Adressierung RS485. WriteCard_Data_Desfire wird nicht ausgefuehrt.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} Fehler bei Adressierung RS485. WriteCard_Data_Desfire wird nicht ausgefuehrt.", ex);
                return false;
            }

            try
            {
                // The check compares exact types, so only a body of exactly
                // MifareDesfireCardDataModel passes; a subclass instance is rejected as well.
                if (writeCardDataAction.Body!.GetType() != typeof(MifareDesfireCardDataModel)) //NOTIZ: Datenpacket muss zueinander passen 
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} WriteCardDataAction.{nameof(AktionModel.Body)} Type '{nameof(MifareDesfireCardDataModel)}' erwartet. WriteCard_Data_Desfire wird nicht ausgefuehrt.");
                    return false;
                }

                MifareDesfireCardDataModel mifareDesfireCardDataModel = (MifareDesfireCardDataModel)writeCardDataAction.Body;

                // The device address goes into the HAL card data model, while the bus address is
                // passed separately to WriteCardDataDesfire.
                MifareDesfireCardDataHalModel mifareDesfireCardDataHalModel = this.MapMifareDesfireCardDataToMifareDesfireCardDataHalModel(deviceAdresse, mifareDesfireCardDataModel);

                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} schreiben an BusNr '{{0}}' Adresse '{{1}}' ...", busAdresse.ToString(), deviceAdresse.ToString());
                bool result = WriteCardDataDesfire(busAdresse, mifareDesfireCardDataHalModel);
                if (!result)
                {
                    _logger.LORVENIAError($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} Fehler beim Schreiben auf Transponder. BusNr '{{0}}' Adresse '{{1}}'", null, busAdresse.ToString(), deviceAdresse.ToString());
                    return result;
                }

                _logger.LORVENIADebug($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)} geschrieben an BusNr '{{0}}' Adresse '{{1}}'", busAdresse.ToString(), deviceAdresse.ToString());
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions from mapping or writing are logged as fatal and end in the false
                // return below.
                _logger.LORVENIAFatal($"{nameof(HardwareAdapterRS485)}.{nameof(ExecuteWriteCardDataDesfire)}", ex);
            }

            return false;
        }

        /// <summary>
        /// A device counts as a reader when its definition type is Leser or LeserAndIO. A device
        /// without a definition counts as no reader, and a null device throws.
        /// </summary>
        private bool IsReader(HardwareGeraeteModel hardwareGeraeteModel)
        {
            if (hardwareGeraeteModel == null) throw new ArgumentNullException(nameof(hardwareGeraeteModel));

            bool isReader = false;
            if (hardwareGeraeteModel.GeraetDef == null) return isReader;

            isReader = hardwareGeraeteModel.GeraetDef.GeraeteTyp == EnumGeraeteTyp.Leser // RFID 
                || hardwareGeraeteModel.GeraetDef.GeraeteTyp == EnumGeraeteTyp.LeserAndIO; // RFID & Port

            return isReader;
        }
    }
}
