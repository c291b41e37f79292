/*
 * Builds a SystemInfoModel snapshot from the device identity, firmware version, system image
 * version and hostname supplied by injected services. It then adds the manufacturer name from this
 * assembly's company attribute and, depending on the device identity's availability flags, the TC
 * and ZT subsystem info. CheckSystemImageVersion builds a fresh snapshot the same way to guard
 * features that need a minimum system image version.
 */
using System;
using System.Reflection;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class SystemInfoService : ISystemInfoService
{
	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	private readonly IDeviceIdentityService _DeviceIdentityService;
	private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.TC.ITCSystemInfoService _TCSystemInfoService;
	private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT.IZTSystemInfoService _ZTSystemInfoService;
	private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ISystemversionGetHandler _SystemversionGetHandler;
	private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.IFirmwareversionGetHandler _FirmwareversionGetHandler;
	private readonly IHostnameService _HostnameService;

	public SystemInfoService(IDeviceIdentityService deviceIdentityService, LORVENIA.Interfaces.BusinessLayer.Interfaces.TC.ITCSystemInfoService tCSystemInfoService, LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ISystemversionGetHandler systemversionGetHandler, LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.IFirmwareversionGetHandler firmwareversionGetHandler, IHostnameService hostnameService, LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT.IZTSystemInfoService ztSystemInfoService)
	{
		_DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
		_TCSystemInfoService = tCSystemInfoService ?? throw new ArgumentNullException(nameof(tCSystemInfoService));
		_ZTSystemInfoService = ztSystemInfoService ?? throw new ArgumentNullException(nameof(ztSystemInfoService));

		_SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
		_FirmwareversionGetHandler = firmwareversionGetHandler ?? throw new ArgumentNullException(nameof(firmwareversionGetHandler));
		_HostnameService = hostnameService ?? throw new ArgumentNullException(nameof(hostnameService));
	}

	/// <inheritdoc />
	public SystemInfoModel GetSystemInfo()
	{
		// The basic fields are fetched outside the try, so a failure in any of these calls
		// propagates to the caller. Only the manufacturer and subsystem steps below are caught and
		// logged.
		var systemversion = _SystemversionGetHandler.Get();

		var systemInfo = new SystemInfoModel
		{
			DeviceIdentity = _DeviceIdentityService.GetDeviceIdentity(),
			FirmwareVersion = _FirmwareversionGetHandler.Get(),
			SystemImageVersion = systemversion.Version,
			SystemImageVersionString = systemversion.Info,
			Hostname = _HostnameService.Get().Hostname
		};

		// A failure here keeps the fields already filled and returns a partial model. For example,
		// if the TC call throws, neither TCSystemInfo nor ZTSystemInfo is assigned.
		try
		{
			// Reads the company attribute of the assembly that contains this class, not of the
			// entry assembly used for the logger.
			var customAttributes = typeof(SystemInfoService).Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

			if (customAttributes.Length > 0)
			{
				var assemblyCompanyAttribute = customAttributes[0] as AssemblyCompanyAttribute;

				systemInfo.HerstellerInfo = assemblyCompanyAttribute.Company;
			}

			// Without a device identity, both subsystem lookups are skipped.
			if (systemInfo.DeviceIdentity is not null)
			{
				// Each subsystem is queried only when the identity flags it as available, and each
				// receives the firmware version read above.
				if (systemInfo.DeviceIdentity.IsTCAvailable)
				{
					systemInfo.TCSystemInfo = _TCSystemInfoService.GetSystemInfo(systemInfo.FirmwareVersion);
				}

				if (systemInfo.DeviceIdentity.IsZTAvailable)
				{
					systemInfo.ZTSystemInfo = _ZTSystemInfoService.GetSystemInfo(systemInfo.FirmwareVersion);
				}
			}
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal(nameof(GetSystemInfo), ex);
		}

		return systemInfo;
	}

    /// <summary>
    /// Never returns false. It returns true when the current image version is at least the required
    /// one and otherwise throws a BusinessLayerException, also when the requirement is null.
    /// Example: current 2.3 against required 2.4 gives CompareTo below zero and throws, while 2.4
    /// against 2.4 returns true.
    /// </summary>
    public bool CheckSystemImageVersion(Version requiredSystemImageVersion)
    {
        if (requiredSystemImageVersion == null || GetSystemInfo().SystemImageVersion.CompareTo(requiredSystemImageVersion) < 0)
        {
			throw new BusinessLayerException(string.Format(ModelTextBaseService._ErrorMessage_SystemImageVersion_FunctionNotSupported, requiredSystemImageVersion));
        }
        return true;
    }
}
