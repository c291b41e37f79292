/*
 * Restores the device to its factory state, but only after a set of preconditions holds.
 * GetFactoryDefaultResetPreconditions gathers the checks of the TC and ZT sub-services when those
 * parts are available, then adds the base checks for pending events, registration and restart.
 * SetDeviceToFactoryDefault runs those checks through AreFactoryDefaultResetPreconditionsComplied
 * and throws if any fails. It then calls each injected service's reset step in a fixed order,
 * counting failed steps instead of stopping, and clears the in-memory log containers only when no
 * step failed. Beyond the injected dependencies, no state is kept between calls.
 */
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;

using log4net;

using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class FactoryDefaultService : IFactoryDefaultService
    {
        #region Fields

		/// <summary>
		/// Protected and static, so derived classes and all instances write to the same named
		/// logger.
		/// </summary>
		protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

		/// <summary>
		/// Used only for the pending-events precondition, via GetNotDeletedCount.
		/// </summary>
		private readonly IEventService _EventService;
        /// <summary>
        /// Supplies both the registration state and the GALSALIX switch that decides whether
        /// pending events appear as a precondition.
        /// </summary>
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly INetworkService _NetworkService;
        private readonly IAuthorizationService _AuthorizationService;
        private readonly IDordalixService _DordalixService;
        private readonly ISystemzeitService _SystemzeitService;
        private readonly ILogfileInfoReaderService _LogfileInfoReaderService;
        /// <summary>
        /// Model configuration handed to the TC and ZT database helpers and to the audio file
        /// factory during the reset.
        /// </summary>
        private readonly IModelConfiguration _Configuration;
        /// <summary>
        /// Asked on each call whether the TC and ZT parts exist; the answer decides their part in
        /// both the precondition list and the reset.
        /// </summary>
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly ICleanupFirmwareupdateService _CleanupFirmwareupdateService;

		private readonly ITuercontrollerFactoryDefaultService _TuercontrollerFactoryDefaultService;
        private readonly IZeiterfassungscontrollerFactoryDefaultService _ZeiterfassungscontrollerFactoryDefaultService;
        private readonly IWirelessLanHardwareService _SystemHardwareService;
        private readonly IMobilfunkService _MobilfunkService;
        private readonly IWirelessLanService _WirelessLanService;
        private readonly IHostnameService _HostnameService;
        private readonly IDeviceAuthenticationStateService _DeviceAuthenticationStateService;
        private readonly ISystemCrashDetectionService _SystemCrashDetectionService;
		private readonly IDevicecontrollerConfigurationDBContextFactory _LORVENIAConfigurationDBContextFactory;
		private readonly IDevicecontrollerEventsDBContextFactory _LORVENIAEventsDBContextFactory;
		private readonly ITuercontrollerConfigurationDBContextHelperService _TCConfigDBContextHelperService;
		private readonly IZeiterfassungscontrollerDBContextHelperService _ZTConfigDBContextHelperService;
		private readonly IVpnService _VpnService;
		private readonly IAudiofileFactoryService _AudiofileFactoryService;
		private readonly ICustomCACertificatesService _CustomCACertificatesService;
		private readonly ISystemenvironmentVariableService _SystemenvironmentVariableService;
		private readonly IBerechtigungService _BerechtigungService;
		private readonly INetworkTcpDumpService _NetworkTcpDumpService;
		private readonly IMemoryDumpService _MemoryDumpService;
		private readonly IDatabaseMaintenanceBackupFilesDeleteHandler _DatabaseMaintenanceBackupFilesDeleteHandler;

		#endregion
		#region Constructors

		/// <summary>
		/// All 31 dependencies are required. A null argument throws ArgumentNullException naming
		/// that parameter.
		/// </summary>
		public FactoryDefaultService(IEventService eventService, IDeviceRegisterService deviceRegisterService, IRestartRequiredService restartRequiredService, INetworkService networkService, IAuthorizationService authorizationService, IDordalixService dordalixService, ISystemzeitService systemzeitService, ILogfileInfoReaderService logfileInfoReaderService, IDevicecontrollerConfigurationDBContextFactory lorveniaConfigurationDBContextFactory, IDevicecontrollerEventsDBContextFactory lorveniaEventsDBContextFactory, IModelConfiguration modelConfiguration, IDeviceIdentityService deviceIdentityService, ITuercontrollerConfigurationDBContextHelperService tcConfigDBContextHelperService, IZeiterfassungscontrollerDBContextHelperService ztConfigDBContextHelperService, ICleanupFirmwareupdateService cleanupFirmwareupdateService, ITuercontrollerFactoryDefaultService tuercontrollerFactoryDefaultService, IZeiterfassungscontrollerFactoryDefaultService zeiterfassungscontrollerFactoryDefaultService, IVpnService vpnService, IAudiofileFactoryService audiofileFactoryService, IWirelessLanHardwareService systemHardwareService, IMobilfunkService mobilfunkService, IWirelessLanService wirelessLanService, IHostnameService hostnameService, ISystemCrashDetectionService systemCrashDetectionService, IDeviceAuthenticationStateService deviceAuthenticationStateService, ICustomCACertificatesService customCACertificatesService, ISystemenvironmentVariableService systemenvironmentVariableService, IBerechtigungService berechtigungService, INetworkTcpDumpService networkTcpDumpService, IMemoryDumpService memoryDumpService, IDatabaseMaintenanceBackupFilesDeleteHandler databaseMaintenanceBackupFilesDeleteHandler)
		{
			_EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
			_DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
			_RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
			_NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
			_AuthorizationService = authorizationService ?? throw new ArgumentNullException(nameof(authorizationService));
			_DordalixService = dordalixService ?? throw new ArgumentNullException(nameof(dordalixService));
			_SystemzeitService = systemzeitService ?? throw new ArgumentNullException(nameof(systemzeitService));
			_LogfileInfoReaderService = logfileInfoReaderService ?? throw new ArgumentNullException(nameof(logfileInfoReaderService));
			_LORVENIAConfigurationDBContextFactory = lorveniaConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(lorveniaConfigurationDBContextFactory));
			_LORVENIAEventsDBContextFactory = lorveniaEventsDBContextFactory ?? throw new ArgumentNullException(nameof(lorveniaEventsDBContextFactory));
			_Configuration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
			_DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
			_TCConfigDBContextHelperService = tcConfigDBContextHelperService ?? throw new ArgumentNullException(nameof(tcConfigDBContextHelperService));
			_ZTConfigDBContextHelperService = ztConfigDBContextHelperService ?? throw new ArgumentNullException(nameof(ztConfigDBContextHelperService));
			_CleanupFirmwareupdateService = cleanupFirmwareupdateService ?? throw new ArgumentNullException(nameof(cleanupFirmwareupdateService));
			_TuercontrollerFactoryDefaultService = tuercontrollerFactoryDefaultService ?? throw new ArgumentNullException(nameof(tuercontrollerFactoryDefaultService));
			_ZeiterfassungscontrollerFactoryDefaultService = zeiterfassungscontrollerFactoryDefaultService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerFactoryDefaultService));
			_VpnService = vpnService ?? throw new ArgumentNullException(nameof(vpnService));
			_AudiofileFactoryService = audiofileFactoryService ?? throw new ArgumentNullException(nameof(audiofileFactoryService));
			_SystemHardwareService = systemHardwareService ?? throw new ArgumentNullException(nameof(systemHardwareService));
			_MobilfunkService = mobilfunkService ?? throw new ArgumentNullException(nameof(mobilfunkService));
			_WirelessLanService = wirelessLanService ?? throw new ArgumentNullException(nameof(wirelessLanService));
			_HostnameService = hostnameService ?? throw new ArgumentNullException(nameof(hostnameService));
			_DeviceAuthenticationStateService = deviceAuthenticationStateService ?? throw new ArgumentNullException(nameof(deviceAuthenticationStateService));
			_SystemCrashDetectionService = systemCrashDetectionService ?? throw new ArgumentNullException(nameof(systemCrashDetectionService));
			_CustomCACertificatesService = customCACertificatesService ?? throw new ArgumentNullException(nameof(customCACertificatesService));
			_SystemenvironmentVariableService = systemenvironmentVariableService ?? throw new ArgumentNullException(nameof(systemenvironmentVariableService));
			_BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
			_NetworkTcpDumpService = networkTcpDumpService ?? throw new ArgumentNullException(nameof(networkTcpDumpService));
			_MemoryDumpService = memoryDumpService ?? throw new ArgumentNullException(nameof(memoryDumpService));
			_DatabaseMaintenanceBackupFilesDeleteHandler = databaseMaintenanceBackupFilesDeleteHandler ?? throw new ArgumentNullException(nameof(databaseMaintenanceBackupFilesDeleteHandler));
		}

		#endregion
		#region Methods

		public void SetDeviceToFactoryDefault()
		{
			// The precondition list is rebuilt here, so the check reflects the state at the moment
			// of the call. If building the list throws, that exception propagates and no reset
			// step runs.
			if (!AreFactoryDefaultResetPreconditionsComplied())
				throw new InvalidOperationException("FactoryDefaultResetPreconditions are not complied");

			// Counts failed steps so that later steps still run; each false result adds one. A
			// step outside a try/catch that throws instead of returning false ends the method, and
			// nothing after it runs.
			int numberFails = 0;

			// set settings to default
			if (!_HostnameService.FactoryReset(false))
				numberFails++;

			// The nameserver, network and WPA supplicant resets are separate steps, each counted
			// on its own failure.
			if (!_NetworkService.FactoryResetNameserverSettings())
				numberFails++;

			if (!_NetworkService.FactoryResetNetworkSettings())
				numberFails++;

			if (!_NetworkService.FactoryResetWpaSupplicantSettings())
				numberFails++;

			if (!_SystemHardwareService.FactoryReset())
				numberFails++;

			if (!_MobilfunkService.FactoryReset())
				numberFails++;

			if (!_WirelessLanService.FactoryReset())
				numberFails++;

			if (!_AuthorizationService.FactoryResetPasswordSettings())
				numberFails++;

			if (!_DordalixService.FactoryResetAeskeyFile())
				numberFails++;

			if (!_SystemzeitService.FactoryResetZeitserverSettings())
				numberFails++;

			if (!_SystemzeitService.FactoryResetTimeZone())
				numberFails++;

			// The configuration and events database factories are reset as two separate counted
			// steps, before the TC and ZT configuration helpers further down.
			if (!_LORVENIAConfigurationDBContextFactory.FactoryReset())
				numberFails++;

			if (!_LORVENIAEventsDBContextFactory.FactoryReset())
				numberFails++;

			if (!_SystemenvironmentVariableService.FactoryReset())
				numberFails++;

			if (!_BerechtigungService.RestoreFactoryDefault())
				numberFails++;

			if (!_NetworkTcpDumpService.FactoryReset(false))
				numberFails++;

			if (!_MemoryDumpService.FactoryReset(false))
				numberFails++;

			// Deleting the backup files reports failure by exception, not by a return value, so it
			// is caught, logged and counted as one failure.
			try
			{
				_DatabaseMaintenanceBackupFilesDeleteHandler.DeleteBackupFiles();
			}
			catch (Exception e)
			{
				numberFails++;
				_logger.LORVENIAFatal("SetDeviceToFactoryDefault DatabaseMaintenance", e);
			}

			// Runs only when the device has a TC part; otherwise neither step runs nor counts. The
			// TC configuration database is reset before the TC sub-service's own reset.
			if (_DeviceIdentityService.IsTCAvailable())
			{
				if (!_TCConfigDBContextHelperService.FactoryReset(_Configuration))
					numberFails++;

				try
				{
					_TuercontrollerFactoryDefaultService.SetDeviceToFactoryDefault();
				}
				catch (Exception e)
				{
					numberFails++;
					_logger.LORVENIAFatal("TC-SetDeviceToFactoryDefault", e);
				}
			}

			// Same pattern for the ZT part; on a device with both parts, the TC block runs first.
			if (_DeviceIdentityService.IsZTAvailable())
			{
				if (!_ZTConfigDBContextHelperService.FactoryReset(_Configuration))
					numberFails++;

				try
				{
					_ZeiterfassungscontrollerFactoryDefaultService.SetDeviceToFactoryDefault();
				}
				catch (Exception e)
				{
					numberFails++;
					_logger.LORVENIAFatal("ZT-SetDeviceToFactoryDefault", e);
				}
			}

			// Logout runs after the configuration and sub-service resets, and an exception from it
			// is counted like a failed step.
			try
			{
				_DeviceAuthenticationStateService.Logout();
			}
			catch (Exception e)
			{
				numberFails++;
				_logger.LORVENIAFatal("SetDeviceToFactoryDefault DeviceAuthenticationService.Reset", e);
			}

			if (!_LogfileInfoReaderService.SetAllLogLevelToFactoryDefault())
				numberFails++;

			// DeleteAll is called with 0, and any exception is caught, logged and counted.
			try
			{
				_CleanupFirmwareupdateService.DeleteAll(0);
			}
			catch (Exception e)
			{
				numberFails++;
				_logger.LORVENIAFatal("SetDeviceToFactoryDefault Firmwareupdate", e);
			}

			// The remaining resets follow log levels and firmware update cleanup, and each false
			// result adds to the count without stopping later steps.
			if (!_VpnService.FactoryReset())
				numberFails++;

			if (!_AudiofileFactoryService.FactoryReset(_Configuration))
				numberFails++;

			if (!_SystemCrashDetectionService.FactoryReset())
				numberFails++;

			if (!_CustomCACertificatesService.FactoryReset())
				numberFails++;


			// Any failure logs the count and returns early, so the in-memory log containers are
			// kept. Example: two false results plus one caught exception give numberFails 3 and
			// skip the clearing.
			if (numberFails > 0)
			{
				_logger.LORVENIAError($"SetDeviceToFactoryDefault Error, {numberFails} of 8 steps failed");
				return;
			}

			// clear loggings in memory
			_LogfileInfoReaderService.ClearAllLogfileContainers(); 
		}

        /// <summary>
        /// True when no entry has IsConditionComplied false. The list always holds at least the
        /// registration and restart entries, so it is never empty.
        /// </summary>
        private bool AreFactoryDefaultResetPreconditionsComplied()
        {
            return GetFactoryDefaultResetPreconditions().FindAll(fa => !fa.IsConditionComplied).Count <= 0;
        }

        /// <summary>
        /// Entries come in a fixed order: TC checks, ZT checks, then pending events (when GALSALIX
        /// is not active), deregistration and restart. IsGALSALIXActive is called outside the try
        /// block, so an exception from it reaches the caller unwrapped and unlogged.
        /// </summary>
        public List<FactoryDefaultResetPreconditionModel> GetFactoryDefaultResetPreconditions()
        {
            List<FactoryDefaultResetPreconditionModel> preconditions = new List<FactoryDefaultResetPreconditionModel>();
            
            // Read only after the try block, which either assigns all three or throws, so definite
            // assignment holds.
            bool isAllEventsSended;
            bool isDeviceDeregistered;
            bool isNoNeededRestartRequired;
            try
            {
                if (_DeviceIdentityService.IsTCAvailable())
                {
                    List<FactoryDefaultResetPreconditionModel> tuerconPreconditions = _TuercontrollerFactoryDefaultService.GetFactoryDefaultResetPreconditions();
                    preconditions.AddRange(tuerconPreconditions);
                }

                if (_DeviceIdentityService.IsZTAvailable())
                {
                    List<FactoryDefaultResetPreconditionModel> zeiterfassungcontrollerPreconditions = _ZeiterfassungscontrollerFactoryDefaultService.GetFactoryDefaultResetPreconditions();
                    preconditions.AddRange(zeiterfassungcontrollerPreconditions);
                }

                // The pending count is queried even when GALSALIX turns out to be active, so a
                // failing event query still aborts the list. Example: three unsent events give
                // isAllEventsSended false.
                isAllEventsSended = _EventService.GetNotDeletedCount() <= 0;
                // Only the exact NotRegistered state counts as deregistered; any other register
                // state fails this check.
                isDeviceDeregistered = _DeviceRegisterService.GetRegisterDeviceModel().RegisterDeviceState == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.NotRegistered;
                isNoNeededRestartRequired = !_RestartRequiredService.IsRestartDeviceRequired;
            }
            catch (Exception e)
            {
                // The original exception is only logged; callers receive a new exception that
                // carries the localized resource text alone.
                _logger.LORVENIAError("Error while getting FactoryDefaultResetPreconditions", e);
                throw new Exception(ModelTextBaseService.FactoryDefaultService_ErrorMsg_ErrorGettingFactoryDefaultResetPreconditions);
            }

            // The pending-events check is only added when GALSALIX is not active. With GALSALIX active,
            // unsent events do not block a reset.
            if (!_DeviceRegisterService.IsGALSALIXActive())
            {
                preconditions.Add(
                    new FactoryDefaultResetPreconditionModel
                    {
                        Name = ModelTextBaseService.FactoryDefaultService_Text_AreAllEventsSended,
                        IsConditionComplied = isAllEventsSended
                    });
            }

            // Added in every case. Example: with GALSALIX active, 3 unsent events, the device
            // NotRegistered and no restart pending, the base entries are just these two, both
            // true, so only the TC and ZT entries can still block the reset.
            preconditions.Add(
                new FactoryDefaultResetPreconditionModel
                {
                    Name = ModelTextBaseService.FactoryDefaultService_Text_IsDeviceDeregistered,
                    IsConditionComplied = isDeviceDeregistered
                });
            // IsConditionComplied is the negation of IsRestartDeviceRequired, so a pending restart
            // blocks the reset.
            preconditions.Add(
                new FactoryDefaultResetPreconditionModel
                {
                    Name = ModelTextBaseService.FactoryDefaultService_Text_IsRestartNotRequired,
                    IsConditionComplied = isNoNeededRestartRequired
                });
            // A new list is built on each call, so a caller may change it without affecting later
            // calls.
            return preconditions;
        }

        #endregion
    }
}
