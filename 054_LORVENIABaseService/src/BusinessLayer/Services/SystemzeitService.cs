/*
 * Manages the system clock, time zone and time server. OS-level changes go through a script
 * repository, and the configured server is kept in a time-server repository. Setters validate
 * their input first, then call a repository and log the result. Most failures are logged and
 * rethrown as BusinessLayerException with a resource message, while the getters return a fallback
 * instead. SetZeitserver stores the server and then syncs through SyncZeitserverCurrent, which
 * reads the stored server back and calls SyncZeitserver. A successful clock change also flags that
 * a device restart is required.
 */
using System;
using System.Linq;
using System.Reflection;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class SystemzeitService : LORVENIA.Interfaces.BusinessLayer.Interfaces.ISystemzeitService
{
	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	private readonly ISysScriptRepository _SysScriptRepository;
	private readonly IZeitserverRepository _ZeitserverRepository;
	private IRestartRequiredService _RestartRequiredService;
	/// <summary>
	/// The zone used by FactoryResetTimeZone. It goes through SetTimezone, so it must be in the
	/// host's GetSystemTimeZones list, or the reset returns false.
	/// </summary>
	private readonly string _FactoryDefaultTimeZoneId = "Europe/Berlin";

	public SystemzeitService(ISysScriptRepository sysScriptRepository, IZeitserverRepository zeitserverRepository, IRestartRequiredService restartRequiredService)
	{
		_SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
		_ZeitserverRepository = zeitserverRepository ?? throw new ArgumentNullException(nameof(zeitserverRepository));
		_RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
	}

	/// <inheritdoc />
	public bool FactoryResetZeitserverSettings()
	{
		return _ZeitserverRepository.FactoryReset();
	}

	/// <inheritdoc />
	public bool FactoryResetTimeZone()
	{
		try
		{
			// SetTimezone throws instead of returning false, so the catch turns any failure into
			// false.
			SetTimezone(_FactoryDefaultTimeZoneId);
			return true;
		}
		catch (Exception ex)
		{
			_logger.LORVENIAError("Error while FactoryResetTimeZone", ex);
			return false;
		}
	}

	/// <inheritdoc />
	public bool SyncZeitserver(string zeitserverUrl)
	{
		// This check sits outside the try, so the empty-input message reaches the caller
		// unchanged.
		if (string.IsNullOrWhiteSpace(zeitserverUrl))
		{
			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SyncZeitserver_Empty_BusinessLayerValidation);
		}

		try
		{
			_logger.LORVENIAInfo("SyncServertime with '{0}' ...", zeitserverUrl);

			var result = _SysScriptRepository.SyncServerTime(zeitserverUrl);

			// Thrown inside the try, so the catch below replaces this "could not sync" message
			// with the general failure message.
			if (!result)
			{
				throw new BusinessLayerException(string.Format(ModelTextBaseService.SystemzeitService_SyncZeitserver_CouldNotSync_BusinessLayerValidation, zeitserverUrl));
			}

			// Always true at this point, because a failed sync throws instead of returning false.
			return result;
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("SyncServertime", ex);

			throw new BusinessLayerException(string.Format(ModelTextBaseService.SystemzeitService_SyncZeitserver_Failure_BusinessLayerValidation, zeitserverUrl));
		}
	}

	/// <inheritdoc />
	public bool SyncZeitserverCurrent()
	{
		try
		{
			var zeitserverUrl = GetZeitserver();

			if (string.IsNullOrWhiteSpace(zeitserverUrl))
			{
				// A missing server raises a plain exception. The catch converts it, like any
				// SyncZeitserver failure, into the SyncZeitserverCurrent failure message.
				throw new Exception("Es ist kein Zeitserver konfiguriert");
			}

			_logger.LORVENIAInfo("SyncServertimeCurrent with '{0}' ...", zeitserverUrl);

			return SyncZeitserver(zeitserverUrl);
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("SyncServertimeCurrent", ex);

			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SyncZeitserverCurrent_Failure_BusinessLayerValidation);
		}
	}

	/// <inheritdoc />
	public DateTime GetTime() => DateTime.Now;

	/// <inheritdoc />
	public DateTime SetTime(DateTime time)
	{
		// DateTime.MinValue, the default of an unset DateTime, counts as no value.
		if (time == DateTime.MinValue)
		{
			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetTime_Empty_BusinessLayerValidation);
		}

		DateTime dateTime;

		try
		{
			_logger.LORVENIADebug("SetTime '{0}' ...", time.ToString());

			if (!_SysScriptRepository.SetTime(time))
			{
				throw new Exception("Could not set time");
			}

			// Reached only after the script reported success, so a restart is flagged only for an
			// applied time change.
			_RestartRequiredService.SetRestartDeviceIsRequired();

			_logger.LORVENIAInfo("SetTime erfolgreich. Aktuell '{0}'", GetTime().ToString());

			// Returns the clock as read after the change, not the requested value.
			dateTime = GetTime();
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("SetTime", ex);

			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetTime_Failure_BusinessLayerValidation);
		}

		return dateTime;
	}

	/// <inheritdoc />
	public TimeZoneInfo GetTimezone() => TimeZoneInfo.Local;

	/// <inheritdoc />
	public TimeZoneInfo SetTimezone(string timezoneInfoId)
	{
		if (string.IsNullOrWhiteSpace(timezoneInfoId))
		{
			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetTimezone_Empty_BusinessLayerValidation);
		}

		// Only IDs in the host's zone list are accepted. If GetAllTimezone failed, it returns an
		// empty array and every ID is rejected as not supported.
		if (GetAllTimezone().Count(t => t.Id == timezoneInfoId) == 0)
		{
			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetTimezone_NotSupported_BusinessLayerValidation);
		}

		try
		{
			_logger.LORVENIADebug("SetTimezone '{0}' ...", timezoneInfoId);

			// The CouldNotSet exception thrown here is caught below and replaced by the failure
			// message that names the zone.
			if (!_SysScriptRepository.SetTimezone(timezoneInfoId))
			{
				throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetTimezone_CouldNotSet_BusinessLayerValidation);
			}

			_logger.LORVENIAInfo("SetTimezone erfolgreich. Aktuell '{0}'", GetTimezone().ToString());

			return GetTimezone();
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("SetTimeZone '{0}'", ex, timezoneInfoId);

			throw new BusinessLayerException(string.Format(ModelTextBaseService.SystemzeitService_SetTimezone_Failure_BusinessLayerValidation, timezoneInfoId));
		}
	}

	/// <inheritdoc />
	public TimeZoneInfo[] GetAllTimezone()
	{
		try
		{
			return TimeZoneInfo.GetSystemTimeZones().ToArray();
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("GetAllTimezone", ex);
		}

		// Empty rather than null, so SetTimezone and GetAktSystemzeitEinstellung can use it
		// without a null check.
		return new TimeZoneInfo[0];
	}

	/// <inheritdoc />
	public string GetZeitserver()
	{
		try
		{
			return _ZeitserverRepository.GetZeitserver();
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("GetZeitserver", ex);
		}

		// Null on failure, which SyncZeitserverCurrent treats the same as no server being
		// configured.
		return null;
	}

	/// <inheritdoc />
	public string SetZeitserver(string zeitserver)
	{
		if (string.IsNullOrWhiteSpace(zeitserver))
		{
			throw new BusinessLayerException(ModelTextBaseService.SystemzeitService_SetZeitserver_Empty_BusinessLayerValidation);
		}

		string str;

		try
		{
			_logger.LORVENIADebug("SetZeitserver to {0} ...", zeitserver);

			str = _ZeitserverRepository.SetZeitserver(zeitserver);

			_logger.LORVENIAInfo("SetZeitserver erfolgreich. Aktuell '{0}'", str);
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("SetZeitserver", ex);

			throw new BusinessLayerException(string.Format(ModelTextBaseService.SystemzeitService_SetZeitserver_Failure_BusinessLayerValidation, zeitserver));
		}

		// Runs after the server is stored and outside the try. A failed sync reaches the caller as
		// the SyncZeitserverCurrent exception, while the new server stays saved.
		if (!SyncZeitserverCurrent())
		{
			_logger.Error("Zeit konnte nicht mit Zeitserver konnte nicht synchronisiert werden.");
		}

		return str;
	}

	/// <inheritdoc />
	public SystemzeitEinstellungModel GetAktSystemzeitEinstellung()
	{
		// Each getter used here falls back instead of throwing, so the model is always built, with
		// a null server or an empty zone list after a failure.
		return new()
		{
			AktDateTimeInfo = GetTime(),
			AktTimeZoneInfo = GetTimezone(),
			AktZeitserver = GetZeitserver(),
			AvailableTimeZones = GetAllTimezone()
		};
	}
}
