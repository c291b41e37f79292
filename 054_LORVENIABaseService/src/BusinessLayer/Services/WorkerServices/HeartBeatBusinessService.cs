/*
 * Builds a snapshot of the device's state on a schedule and sends it to DataHub as a heartbeat.
 * WorkerBusinessTask runs on the base-class worker loop, checks the schedule and calls
 * SendHeartBeat. SendHeartBeat fills a SystemHeartbeatModel from system identity, the VPN, mobile,
 * WLAN and LAN interfaces, hardware readings and firmware-update settings, then maps it to
 * IdmHeartbeatModel. It sends that through the V2 path and falls back to the legacy path when the
 * V2 call raises UpdateRequiredBusinessLayerException. The interface helpers run in a fixed order
 * and pass along a flag, so the first interface with a usable address becomes the model's Host.
 * Start and Stop set and clear the boot time that each heartbeat reports.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using DataHub.Enums;
using DataHub.Service.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using IdmHeartbeatModel = IdentityManagement.Client.Models.HeartbeatModel;
using DataHubSendEventsDataModel = DataHub.Service.NSwag.DataHubSendEventsDataModel;
using DataHubSendEventsDataModel_TService = DataHub.Service.TService.NSwag.DataHubSendEventsDataModel;

namespace LORVENIA.Base.Service.BusinessLayer.Services.WorkerServices
{

	/// <summary>
	/// Sends Heartbeat to DataHub.
	/// </summary>
	public class HeartBeatBusinessService : IdmBusinessBaseService, IHeartBeatBusinessService
	{
		/// <summary>
		/// Static, so one flag is shared by every instance in the process. It is true while
		/// SendHeartBeat is building or sending, and a second call that arrives meanwhile logs and
		/// returns.
		/// </summary>
		private static bool _IsActiveSendHeartBeat = false;
		private readonly INetworkService _NetworkService;
		private readonly IEventService _EventService;
		private readonly IMobilfunkHardwareService _MobilfunkHardwareService;
		private readonly IWirelessLanHardwareService _WirelessLanHardwareService;
		private readonly IVpnService _VpnService;
		private readonly ISystemService _SystemService;
		private readonly IMobilfunkHardwareAdapterService _HardwareAdapterHelperService;
		private readonly IFirmwareUpdateSettingGetHandler _FirmwareUpdateSettingGetHandler;
		private readonly ISystemversionGetHandler _SystemversionGetHandler;
		private readonly IFirmwareUpdateFinalProgressSendHandler _FirmwareUpdateFinalProgressSendHandler;
		/// <summary>
		/// Set by Start and cleared by Stop. While it is null, the BootTime value in the heartbeat
		/// is null because of the ?. in CreateHeartbeatModel.
		/// </summary>
		private DateTimeOffset? _SystemBootTime = null;

		public HeartBeatBusinessService(
			  IClientFactoryService clientFactoryService,
			  IMapper mapper,
			  ISystemInfoService systemInfoService,
			  IIdentityManagementService identityManagementService,
			  INetworkService networkService,
			  IEventService eventService,
			  IScheduleService scheduleService,
			  IMobilfunkHardwareService mobilfunkHardwareService,
			  IWirelessLanHardwareService wirelessLanHardwareService,
			  IVpnService vpnService,
			  ISystemService systemService,
			  IDeviceRegisterService deviceRegisterService,
			  IDeviceAuthenticationV2Service deviceAuthenticationService,
			  IDeviceIdentityService deviceIdentityService,
			  IDataHubBusinessService dataHubBusinessService,
			  IDataHubLatestMessageGetHandler dataHubLatestMessageGetHandler,
			  IDataHubMessageDeserializeHandler dataHubMessageDeserializeHandler,
			  IMobilfunkHardwareAdapterService hardwareAdapterHelperService,
			  IFirmwareUpdateSettingGetHandler firmwareUpdateSettingGetHandler,
			  ISystemversionGetHandler systemversionGetHandler,
			  IFirmwareUpdateFinalProgressSendHandler firmwareUpdateFinalProgressSendHandler
			  )
		  : base(clientFactoryService, mapper, systemInfoService, identityManagementService, scheduleService,
				deviceRegisterService, deviceAuthenticationService, deviceIdentityService,
				dataHubBusinessService, dataHubLatestMessageGetHandler, dataHubMessageDeserializeHandler)
		{
			_NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
			_EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
			_MobilfunkHardwareService = mobilfunkHardwareService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareService));
			_WirelessLanHardwareService = wirelessLanHardwareService ?? throw new ArgumentNullException(nameof(wirelessLanHardwareService));
			_VpnService = vpnService ?? throw new ArgumentNullException(nameof(vpnService));
			_SystemService = systemService;
			_HardwareAdapterHelperService = hardwareAdapterHelperService ?? throw new ArgumentNullException(nameof(hardwareAdapterHelperService));
			_FirmwareUpdateSettingGetHandler = firmwareUpdateSettingGetHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateSettingGetHandler));
			_SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
			_FirmwareUpdateFinalProgressSendHandler = firmwareUpdateFinalProgressSendHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateFinalProgressSendHandler));
		}

		/// <summary>
		/// Start the Heartbeat schedule
		/// </summary>
		/// <param name="systemBootTime">Systemboot time</param>
		public void Start(DateTimeOffset systemBootTime)
		{
			OnStart();
			_SystemBootTime = systemBootTime;
		}

		public void Stop()
		{
			OnStop();
			_SystemBootTime = null;
		}

		protected override void WorkerBusinessTask()
		{
			// On cancellation this returns at once and skips the wait in the finally below, so the
			// loop is not held for another interval.
			if (_BusinessCTS.IsCancellationRequested)
			{
				_logger.LORVENIADebug($"BusinessTask '{_TypeName}' CancellationRequested");
				return;
			}

			try
			{
				if (_ScheduleModel != null)
				{
					// LastRun is compared against the schedule. SendHeartBeat sets _LastRun in its
					// finally, so an attempt that failed or stopped because the device is not
					// registered still counts as a run.
					if (IsExecuteScheduledNow(_ScheduleModel, LastRun))
					{
						SendHeartBeat(_BusinessCTS.Token);
					}
				}
				else
				{
					_logger.LORVENIAError($"BusinessTask '{_TypeName}' ScheduleModel is null");
				}
			}
			finally
			{
				// Runs on every path through the try, including a null schedule, a skipped run and
				// an exception. The value is 15 × 60 × 1000 = 900,000 ms.
				WaitBusinessCTS(15 * 60 * 1000); // 15 Minuten 
			}

		}

		private void SendHeartBeat(CancellationToken cancellationToken)
		{
			// The two early returns here and below come before the try, so they neither set nor
			// clear the flag and do not update _LastRun.
			if (_IsActiveSendHeartBeat)
			{
				_logger.LORVENIAInfo($"SendHeartBeat already in progress. Skip");
				return;
			}

			// Falls weder Info aktiv und noch nicht registriert, bis zur Registrierung nichts senden
			if (!_logger.IsInfoEnabled && RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.NotRegistered)
				return;

			try
			{
				// The flag is set inside the try so the finally always clears it, even when
				// building the model throws.
				_IsActiveSendHeartBeat = true;
				// The model is built before the registration check so an unregistered device can
				// still log its heartbeat at Info level. The early return above avoids this work
				// when Info logging is off.
				var modelDataHub = CreateHeartbeatModel();
				// Logging hinzufügen, welche Daten an DataHub gesendet werden.
				_logger.LORVENIAInfo(
					$"Heartbeat Host '{modelDataHub.Host}' Subnet '{modelDataHub.NetworkSubnet}' SerialNo '{modelDataHub.SerialNumber}' Firmware '{modelDataHub.FirmwareVersion}' " +
					$"Type '{modelDataHub.DeviceType}' Name '{modelDataHub.DeviceName}' HostName '{modelDataHub.Hostname}' " +
					$"Values: '{string.Join(";", modelDataHub.Values)}' RegisterDeviceState '{RegisterDeviceModel.RegisterDeviceState}'");

				// Falls Device nicht registriert, nichts senden
				if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.NotRegistered) return;

				_logger.LORVENIADebug($"SendHeartBeat to DataHub ...");
				// The unmapped SystemHeartbeatModel is kept because the legacy fallback sends that
				// type, not the mapped one.
				var model = _Mapper.Map<IdmHeartbeatModel>(modelDataHub);

				EnumWorkerServiceResult result;

				try
				{
					// Only UpdateRequiredBusinessLayerException triggers the fallback. Any other
					// exception goes to the outer catch, and then neither the fallback nor the
					// firmware progress send runs.
					result = SendEventsToDataHubV2(cancellationToken, model, model.GetType());
				}
				catch (UpdateRequiredBusinessLayerException exc)
				{
					_logger.LORVENIADebug($"SendHeartBeat.SendEventsToDataHubV2 Exc '{exc.ToString()}'");
					// The legacy path receives the unmapped model wrapped in a one-element array.
					result = SendEventsToDataHubLegacy(cancellationToken, new[] { modelDataHub });
				}

				// A result other than Success is only logged as a warning; the firmware progress
				// send below still runs.
				if (result == EnumWorkerServiceResult.Success)
					_logger.LORVENIADebug($"SendHeartBeat. ModelType '{model.GetType().ToString()}' SendResult '{result.ToString()}'");
				else
					_logger.LORVENIAWarn($"SendHeartBeat. ModelType '{model.GetType().ToString()}' SendResult '{result.ToString()}'");

				// Runs after every send attempt that returned a result, whatever that result was.
				// This method catches its own exceptions, so it cannot turn a finished heartbeat
				// into a failure.
				SendFirmwareUpdateFinalProgress();

			}
			catch (Exception ex)
			{
				// Every exception is logged and swallowed, so the worker loop keeps running and
				// tries again at the next scheduled time.
				_logger.LORVENIAWarn($"SendHeartBeat {ex.ToString()}");

			}
			finally
			{
				_IsActiveSendHeartBeat = false;
				// Set on success, on failure and on the not-registered return inside the try. This
				// is the value the schedule check reads as LastRun.
				_LastRun = DateTimeOffset.Now;
			}
		}

		private void SendFirmwareUpdateFinalProgress()
		{
			try
			{
				// The string identifies this caller to the handler. A failure is logged at Fatal
				// level and then ignored.
				_FirmwareUpdateFinalProgressSendHandler.Send("DataHub-Heartbeat");
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal($"SendHeartBeat RemoteProgress", ex);
			}
		}

		private SystemHeartbeatModel CreateHeartbeatModel()
		{
			// Any exception in the steps before the process block propagates to SendHeartBeat.
			// There it is logged, and no heartbeat is sent that round.
			var systemInfo = _SystemInfoService.GetSystemInfo();
			var systemIdentity = systemInfo.DeviceIdentity;
			var systemModel = _SystemService.Get();
			string deviceName = null;
			// ZT is checked first, so a device with both ZT and TC available reports DeviceNameZT.
			// If neither is available, DeviceName stays null.
			if (systemIdentity.IsZTAvailable)
			{
				deviceName = systemModel.DeviceNameZT;
			}
			else if (systemIdentity.IsTCAvailable)
			{
				deviceName = systemModel.DeviceNameTC;
			}
			var heartbeatModel = new SystemHeartbeatModel
			{
				DeviceName = deviceName,
				DeviceType = systemIdentity.DeviceType,
				FirmwareVersion = systemInfo.FirmwareVersion,
				SerialNumber = systemIdentity.SerialNumber,
				Values = new Dictionary<string, string>(),
				Hostname = systemInfo.Hostname
			};

			var isModelCompleted = false;

			// The order sets priority for Host: VPN, then mobile, then WLAN, then LAN. For
			// example, if VPN is enabled but its tunnel is missing and the mobile interface has an
			// IP, Host becomes the mobile IP and NetworkSubnet becomes null because mobile passes
			// no subnet. WLAN and LAN still add their values but leave Host unchanged.
			isModelCompleted = AddVpnHeartbeatInfo(heartbeatModel, isModelCompleted);
			isModelCompleted = AddMobileHeartbeatInfo(heartbeatModel, isModelCompleted);
			isModelCompleted = AddWlanHeartbeatInfo(heartbeatModel, isModelCompleted);
			// The returned flag is not used. If no interface gave an address, Host and
			// NetworkSubnet keep whatever the model was created with.
			AddLanHeartbeatInfo(heartbeatModel, isModelCompleted);
			AddSystemInfo(heartbeatModel);
			AddFirmwareUpdateSetting(heartbeatModel);

			// Values is a Dictionary, and Add throws on a repeated key. Each key may be added only
			// once per model, and every helper uses its own key names.
			heartbeatModel.Values.Add("EventCount", _EventService.GetNotDeletedCount().ToString());
			// Formatted as year-month-day hour:minute in the offset's own time, with no offset
			// shown.
			heartbeatModel.Values.Add("BootTime", _SystemBootTime?.ToString("yyyy-MM-dd HH:mm"));
			var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
			// The key is added only when the setting is active, so a missing key means it is off.
			if (registerDeviceModel.IsActiveDisabledSslCertificateValidation)
			{
				heartbeatModel.Values.Add("DisabledSslCertificateValidation", registerDeviceModel.IsActiveDisabledSslCertificateValidation.ToString());
			}

			try
			{
				// The Process handle is disposed after use. Both values are in bytes and are
				// stored under Process_WorkingSet64 and Process_PeakWorkingSet64. If reading them
				// fails, the error is logged and the model is returned without these keys.
				using (Process pr = Process.GetCurrentProcess())
				{
					heartbeatModel.Values.Add(GetKeyName(nameof(pr.WorkingSet64)) ?? "", pr.WorkingSet64.ToString());
					heartbeatModel.Values.Add(GetKeyName(nameof(pr.PeakWorkingSet64)) ?? "", pr.PeakWorkingSet64.ToString());
				}
			}
			catch(Exception exc)
			{
				_logger.LORVENIAFatal($"CreateHeartbeatModel", exc);
			}

			return heartbeatModel;
		}

		/// <summary>
		/// Aktualisiert die von DataHub benötigte Host und NetworkSubnet Angaben in systemHeartbeatModel.
		/// </summary>
		/// <param name="systemHeartbeatModel">Die zu aktualisierende SystemHeartbeatModel</param>
		/// <param name="ipAddress">Die LAN IP Adresse des Gerätes</param>
		/// <param name="subnet">Die Lan Subnetz des Gerätes. Es kann auch null übergeben werden</param>
		/// <returns>true, falls systemHeartbeatModel aktualisiert wird, ansonsten false.</returns>
		private bool CompleteHostSystemHeartbeatModel(SystemHeartbeatModel systemHeartbeatModel, string ipAddress, string subnet = null)
		{
			// Returning false on a null model or a blank address leaves the caller's flag unset,
			// so a later interface can still provide Host.
			if (systemHeartbeatModel == null)
			{
				return false;
			}

			if (string.IsNullOrWhiteSpace(ipAddress))
			{
				return false;
			}
			systemHeartbeatModel.Host = ipAddress;
			// Overwrites any earlier subnet, including with null when the caller passes none, as
			// the mobile helper does.
			systemHeartbeatModel.NetworkSubnet = subnet;
			return true;

		}

		/// <summary>
		/// Prefixes the key, for example WorkingSet64 becomes Process_WorkingSet64.
		/// </summary>
		private string? GetKeyName(string key)
		{
			return "Process_" + key;
		}

		protected override string GetSchedulerName()
		{
			return EnumScheduleName.Heartbeat.ToString();
		}

		/// <summary>
		/// The heartbeat only sends; its messages are heartbeat models.
		/// </summary>
		protected override Type DataHubMessageType => typeof(IdmHeartbeatModel);

		/// <summary>
		/// Add Vpn infos to Heartbeat messages and return true on complete
		/// </summary>
		/// <param name="systemHeartbeatModel"></param>
		/// <param name="isModelCompleted"></param>
		/// <returns></returns>
		private bool AddVpnHeartbeatInfo(SystemHeartbeatModel systemHeartbeatModel, bool isModelCompleted)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));


			// When VPN is disabled, no VPN keys are added and the flag is returned unchanged.
			var vpnEnabled = _VpnService.IsConnectionEnabled();
			if (vpnEnabled)
			{
				var vpnNetwork = _NetworkService.GetByName(NetworkService.VpnTunnelInterfaceName);
				// The value is written as True or False. It is added before the null check, so a
				// missing tunnel still reports VpnConnected False.
				systemHeartbeatModel.Values.Add("VpnConnected", (vpnNetwork != null).ToString());
				if (vpnNetwork == null)
				{
					_logger.LORVENIAWarn($"Heartbeat: VpnEnabled '{vpnEnabled}' but not connected");
					// When the tunnel interface is missing, the method returns without any VPN
					// address keys and without touching Host.
					return isModelCompleted;
				}
				systemHeartbeatModel.Values.Add("VpnIp", vpnNetwork.FirstIpAddress);
				systemHeartbeatModel.Values.Add("VpnSubnet", vpnNetwork.FirstSubnet);
				systemHeartbeatModel.Values.Add("VpnGateway", vpnNetwork.FirstGateway);
				systemHeartbeatModel.Values.Add("VpnDns", vpnNetwork.FirstDnsServer);

				if (!isModelCompleted)
				{
					isModelCompleted = CompleteHostSystemHeartbeatModel(systemHeartbeatModel, vpnNetwork.FirstIpAddress, vpnNetwork.FirstSubnet);
				}
			}
			return isModelCompleted;
		}

		/// <summary>
		/// Add mobile infos to Heartbeat messages and return true on complete
		/// </summary>
		/// <param name="systemHeartbeatModel"></param>
		/// <param name="isModelCompleted"></param>
		/// <returns></returns>
		private bool AddMobileHeartbeatInfo(SystemHeartbeatModel systemHeartbeatModel, bool isModelCompleted)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));

			// The enabled state is read before the hardware check so it can be logged when the
			// modem is missing.
			var mobileEnabled = _MobilfunkHardwareService.IsConnectionEnabled();
			if (_MobilfunkHardwareService.IsHardwareAvailable())
			{
				systemHeartbeatModel.Values.Add("MobileEnabled", mobileEnabled.ToString());

				if (mobileEnabled)
				{
					var mobileNetwork = _NetworkService.GetByName(NetworkService.MobileInterfaceName);
					if (mobileNetwork == null)
					{
						// An empty MobileIp keeps the key present when mobile is enabled but its
						// interface is absent. Host is not set from it.
						systemHeartbeatModel.Values.Add("MobileIp", string.Empty);
						_logger.LORVENIAWarn($"Heartbeat: MobileEnabled '{mobileEnabled}' but interface '{NetworkService.MobileInterfaceName}' not connected");
					}
					else
					{
						systemHeartbeatModel.Values.Add("MobileIp", mobileNetwork.FirstIpAddress);

						if (!isModelCompleted)
						{
							// No subnet is passed, so if mobile supplies Host, NetworkSubnet
							// becomes null.
							isModelCompleted = CompleteHostSystemHeartbeatModel(systemHeartbeatModel, mobileNetwork.FirstIpAddress);
						}
					}
				}
			}
			else
			{
				if (mobileEnabled)
				{
					_logger.LORVENIAWarn($"Heartbeat: MobileEnabled '{mobileEnabled}' but modem hardware not found");
				}
			}

			return isModelCompleted;
		}

		/// <summary>
		/// Add Wlan infos to Heartbeat messages and return true on complete
		/// </summary>
		/// <param name="systemHeartbeatModel"></param>
		/// <param name="isModelCompleted"></param>
		/// <returns></returns>
		private bool AddWlanHeartbeatInfo(SystemHeartbeatModel systemHeartbeatModel, bool isModelCompleted)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));

			var wlanEnabled = _WirelessLanHardwareService.IsConnectionEnabled();

			if (_WirelessLanHardwareService.IsHardwareAvailable())
			{
				systemHeartbeatModel.Values.Add("WlanEnabled", wlanEnabled.ToString());

				if (wlanEnabled)
				{
					var wlanNetwork = _NetworkService.GetByName(NetworkService.WlanInterfaceName);
					if (wlanNetwork == null)
					{
						// Unlike mobile, a missing WLAN interface adds no address keys and logs
						// nothing; only WlanEnabled has been recorded.
						return isModelCompleted;
					}

					// Address values are added only when the interface is Up. An interface that
					// exists but is down contributes nothing beyond WlanEnabled.
					if (wlanNetwork.OperationalStatus == OperationalStatus.Up)
					{
						systemHeartbeatModel.Values.Add("WlanIp", wlanNetwork.FirstIpAddress);
						systemHeartbeatModel.Values.Add("WlanSubnet", wlanNetwork.FirstSubnet);
						systemHeartbeatModel.Values.Add("WlanGateway", wlanNetwork.FirstGateway);
						systemHeartbeatModel.Values.Add("WlanDns", wlanNetwork.FirstDnsServer);
						systemHeartbeatModel.Values.Add("WlanMac", wlanNetwork.FormattedMacAddress);

						if (!isModelCompleted)
						{
							isModelCompleted = CompleteHostSystemHeartbeatModel(systemHeartbeatModel, wlanNetwork.FirstIpAddress, wlanNetwork.FirstSubnet);
						}
					}
				}
			}
			else
			{
				if (wlanEnabled)
				{
					_logger.LORVENIAWarn($"Heartbeat: WLanEnabled '{wlanEnabled}' but wlan hardware not found");
				}
			}
			return isModelCompleted;
		}

		/// <summary>
		/// Add Lan infos to Heartbeat messages and return true on complete
		/// </summary>
		/// <param name="systemHeartbeatModel"></param>
		/// <param name="isModelCompleted"></param>
		/// <returns></returns>
		private bool AddLanHeartbeatInfo(SystemHeartbeatModel systemHeartbeatModel, bool isModelCompleted)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));

			// LAN is queried without any enabled or hardware check. It is the last candidate for
			// Host.
			var lanNetwork = _NetworkService.GetByName(NetworkService.MainInterfaceName);
			if (lanNetwork == null)
			{
				return isModelCompleted;
			}

			systemHeartbeatModel.Values.Add("LanIp", lanNetwork.FirstIpAddress);
			systemHeartbeatModel.Values.Add("LanSubnet", lanNetwork.FirstSubnet);
			systemHeartbeatModel.Values.Add("LanGateway", lanNetwork.FirstGateway);
			systemHeartbeatModel.Values.Add("LanDns", lanNetwork.FirstDnsServer);
			systemHeartbeatModel.Values.Add("LanMac", lanNetwork.FormattedMacAddress);

			if (!isModelCompleted)
			{
				isModelCompleted = CompleteHostSystemHeartbeatModel(systemHeartbeatModel, lanNetwork.FirstIpAddress, lanNetwork.FirstSubnet);
			}

			return isModelCompleted;
		}

		private void AddSystemInfo(SystemHeartbeatModel systemHeartbeatModel)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));

			try
			{
				// The whole block is guarded, so a hardware-adapter failure only drops
				// SystemInfoCPUTemp. A null result adds nothing.
				SystemInformationModel systemInfo = _HardwareAdapterHelperService.GetInformation<SystemInformationModel>(InformationTypeEnum.SystemInformation);
				if (systemInfo != null)
				{
					systemHeartbeatModel.Values.Add("SystemInfoCPUTemp", systemInfo.CpuTemperature.ToString());
				}
			}
			catch (Exception exc)
			{
				_logger.LORVENIAFatal($"AddSystemInfo", exc);
			}
		}

		private void AddFirmwareUpdateSetting(SystemHeartbeatModel systemHeartbeatModel)
		{
			if (systemHeartbeatModel == null)
				throw new ArgumentNullException(nameof(systemHeartbeatModel));

			try
			{
				// A null setting adds no firmware keys. Any exception is logged, and the heartbeat
				// goes on without them.
				var firmwareUpdateSetting = _FirmwareUpdateSettingGetHandler.Get(null);
				if (firmwareUpdateSetting != null)
				{
					systemHeartbeatModel.Values.Add("FirmwareAutoUpdateFeed", firmwareUpdateSetting.FeedNameAutoUpdate.ToString());
					systemHeartbeatModel.Values.Add("FirmwareAutoUpdateEnabled", firmwareUpdateSetting.IsEnabledAutoUpdate.ToString());

					var targetPlatform = GetFirmwareTargetPlatform();
					// A blank or null platform is left out, so the key appears only when a
					// platform was resolved.
					if (!string.IsNullOrWhiteSpace(targetPlatform))
					{
						systemHeartbeatModel.Values.Add("FirmwareTargetPlatform", targetPlatform);
					}
				}
			}
			catch (Exception exc)
			{
				_logger.LORVENIAFatal($"AddFirmwareUpdateSetting", exc);
			}
		}

		private string? GetFirmwareTargetPlatform()
		{
			// A missing system version yields null, which AddFirmwareUpdateSetting treats as no
			// platform.
			SystemversionModel systemversion = _SystemversionGetHandler.Get();
			if (systemversion == null)
				return null;

			return FirmwareTargetPlatformHelper.GetTargetPlatform(systemversion.Platform);
		}

		private EnumWorkerServiceResult SendEventsToDataHubV2(CancellationToken cancellationToken, IdmHeartbeatModel sendModel, Type eventModelType)
		{

			// Null properties are left out of the JSON instead of being written as null.
			var jsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };


			// Registered devices send with the TService model type; any other state uses the plain
			// DataHub model. SendHeartBeat has already returned for NotRegistered, so the else
			// branch covers only states other than those two. The out value naming the service
			// used is discarded.
			if (RegisterDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered)
			{
				var dataHubSendDataModels_TService = CreateDataHubSendEventsDataModels<DataHubSendEventsDataModel_TService>(sendModel, jsonSettings);
				return SendEventsToDataHubV2(cancellationToken, dataHubSendDataModels_TService, eventModelType, out var usedDataHubService_TService, false);
			}
			else
			{
				var dataHubSendDataModels = CreateDataHubSendEventsDataModels<DataHubSendEventsDataModel>(sendModel, jsonSettings);
				return SendEventsToDataHubV2(cancellationToken, dataHubSendDataModels, eventModelType, out var usedDataHubService, false);
			}
		}

		private List<T> CreateDataHubSendEventsDataModels<T>(IdmHeartbeatModel sendModel, JsonSerializerSettings jsonSettings)
		{
			if (sendModel == null)
				throw new ArgumentNullException(nameof(sendModel));
			if (jsonSettings == null)
				throw new ArgumentNullException(nameof(jsonSettings));

			// Each call produces exactly one entry: the whole heartbeat serialized to JSON and
			// stamped with the current time.
			T dataHubSendModel = DataHubBusinessService.CreateDataHubSendDataModel<T>(JsonConvert.SerializeObject(sendModel, jsonSettings), DateTimeOffset.Now);
			return new List<T> { dataHubSendModel };
		}
		[Obsolete]
		protected override int SendEventsToDataHub<T>(T[] eventsToSend, AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices, CancellationToken cancellationToken)
		{
			var jsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
			var errorCount = 0;
			try
			{
				var sendModel = eventsToSend.FirstOrDefault() as SystemHeartbeatModel;
				IdmHeartbeatModel dataHubSendModel = _Mapper.Map<IdmHeartbeatModel>(sendModel);

				string jsonData = JsonConvert.SerializeObject(dataHubSendModel, jsonSettings);
				var modelName = dataHubSendModel.GetType().Name;

				IdmServiceModel usedDataHubService = SendEvent(authPrincipalModel, dataHubServices, cancellationToken, modelName, jsonData);
				// A null service is turned into an exception so the catch below counts it as an
				// error instead of reporting success.
				if (usedDataHubService == null)
					throw new Exception("SendEventsToDataHub usedDataHubService null.");

				_logger.LORVENIADebug($"SendEventsToDataHub Sended HeartBeat to DataHub '{usedDataHubService.ConnectionUrl}'");
			}
			catch (Exception ex)
			{
				_logger.LORVENIAError($"SendEventsToDataHub Send HeartBeat to DataHub failed.", ex);
				errorCount++;
			}
			return errorCount;
		}
	}
}
