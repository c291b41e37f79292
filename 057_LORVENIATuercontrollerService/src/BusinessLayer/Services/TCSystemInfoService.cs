/*
 * Supplies Tuercontroller system information: a check of whether the configuration database
 * exists, the type constraints of the device type, and the Berechtigungsprofil schema version for
 * a given firmware. The device identity is loaded lazily into a static field, so it is shared by
 * every instance and fetched once until Deinit clears it. Both the identity and the system check
 * model are static and reset together by Deinit.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.BerechtigungsProfil;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Globals;
using log4net;
using System;
using System.Reflection;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class TCSystemInfoService : ITCSystemInfoService
	{
		#region Members
		/// <summary>
		/// This field is static, so it acts as a process-wide cache. Any instance that fills it
		/// serves the cached identity to all the others.
		/// </summary>
		private static DeviceIdentityEntry _DeviceIdentityEntry;
		private static TCSystemCheckModel _systemCheckModel;
		private readonly IDeviceIdentityRepository _DeviceIdentityRepository;
		private readonly IModelConfiguration _Configuration;
		private TCSystemCheckModel SystemCheckModel
		{
			get
			{
				try
				{
					// The check is rebuilt on every read, so the stored static only holds the
					// latest result. If the existence check throws, the failure is logged and null
					// is returned instead of an exception.
					_systemCheckModel = new TCSystemCheckModel(_Configuration.TC.ExistsKonfigurationDatabase());
				}
				catch (Exception ex)
				{
					_systemCheckModel = null;
					_Logger.LORVENIAFatal("Error GetSystemCheck.", ex);
				}
				return _systemCheckModel;
			}
		}
		private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
		#endregion Members


		#region ctor
		/// <summary>
		/// Used for Dependency Injection
		/// </summary>
		/// <param name="deviceIdentityRepository"></param>
		/// <param name="configuration"></param>
		public TCSystemInfoService(IDeviceIdentityRepository deviceIdentityRepository
			, IModelConfiguration configuration)
		{
			_DeviceIdentityRepository = deviceIdentityRepository ?? throw new ArgumentNullException(nameof(deviceIdentityRepository));
			_Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
		}
		#endregion ctor

		#region ITSystemInfoService
		public TCSystemCheckModel GetSystemCheck()
		{
			return SystemCheckModel;
		}
		public TCSystemInfoModel GetSystemInfo(string firmware)
		{
			// GetIdentity
			if (_DeviceIdentityEntry == null)
			{
				// The repository is asked again on each call for as long as it keeps returning
				// null. Once an identity is obtained, it stays cached until Deinit clears it.
				_DeviceIdentityEntry = _DeviceIdentityRepository.GetIdentity();
			}
			if (_DeviceIdentityEntry == null)
				throw new BusinessLayerException(ModelText.SystemInfoService_GetIdentity_Failed);

			// The identity is checked before the firmware argument. A missing identity therefore
			// raises the BusinessLayerException even when firmware is also blank.
			if (string.IsNullOrWhiteSpace(firmware))
			{
				throw new ArgumentNullException(nameof(firmware));
			}
			
			TCSystemInfoModel result = new TCSystemInfoModel();

			// TCTypConstraint
			try
			{
				result.TCTypConstraint = GetTCTypConstraint();

				// Any failure here, including an unknown device type from GetTCTypConstraint, is
				// logged and rethrown as a generic BusinessLayerException, so the specific cause
				// is lost.
				result.BerechtigungprofilSchemaVersion = BerechtigungsprofilDokument.GetXsdSchemaVersionForFirmwareVersion(firmware);
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAFatal("Error while getting SysteminfoModel.", ex);
				throw new BusinessLayerException(ModelText.SystemInfoService_GetSystemInfoModel_Failed);
			}		
			return result;
		}

		/// <summary>
		/// The cached identity's DeviceType is looked up in the global constraint table.
		/// </summary>
		public TCTypConstraintModel GetTCTypConstraint()
		{
			// GetIdentity
			if (_DeviceIdentityEntry == null)
			{
				_DeviceIdentityEntry = _DeviceIdentityRepository.GetIdentity();
			}
			if (_DeviceIdentityEntry == null)
				throw new BusinessLayerException(ModelText.SystemInfoService_GetIdentity_Failed);

			// TC constraints
			GlobalTCTypConstraints.GetAll().TryGetValue(_DeviceIdentityEntry.DeviceType, out TCTypConstraintModel typeCfg);
			// When TryGetValue finds no entry for the device type, typeCfg is left null and a
			// BusinessLayerException is thrown.
			if (typeCfg == null)
				throw new BusinessLayerException(ModelText.SystemInfoService_GetTCTypConstraint_Failed);

			return typeCfg;
		}

		/// <summary>
		/// Clears both static caches. The next call reloads the identity and rebuilds the check.
		/// </summary>
		public void Deinit()
		{
			_DeviceIdentityEntry = null;
			_systemCheckModel = null;
		}
		#endregion ITSystemInfoService
	}
}
