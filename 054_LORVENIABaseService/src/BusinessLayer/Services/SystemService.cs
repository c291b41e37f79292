/*
 * Keeps one system record (device names, locations, comment) in a static cache shared by all
 * instances, loaded from the first row of TAB_SYSTEM in the configuration database. Get calls Init
 * lazily. Init falls back to an unsaved placeholder with "unknown" display names when no row
 * exists, the read fails or a migration is running. The edit methods change the cached model and
 * pass it to AddOrEdit, which inserts or updates the row and replaces the cache with the saved
 * result. Delete removes the row and reloads, and Deinit clears the cache so the next Get reads
 * the database again.
 */
using System;
using System.Linq;
using System.Reflection;

using AutoMapper;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class SystemService : LORVENIA.Interfaces.BusinessLayer.Interfaces.ISystemService
{
	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	/// <summary>
	/// Static but assigned in the constructor, so every new instance overwrites it and all
	/// instances use the mapper passed last.
	/// </summary>
	private static IMapper _Mapper;
	private readonly IDevicecontrollerConfigurationDBContextFactory _DevicecontrollerConfigurationDBContextFactory;
	/// <summary>
	/// Null means not loaded. Edit methods change this same object before saving it.
	/// </summary>
	private static SystemModel _SystemModel = null;

	public SystemService(IMapper mapper, IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory)
	{
		_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		_DevicecontrollerConfigurationDBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
	}

	/// <summary>
	/// Initialisiert die Klasse neu.
	/// </summary>
	public void Init()
	{
		var systemModel = GetFromDB();

		if (systemModel is null)
		{
			systemModel = new SystemModel
			{
				DeviceNameTC = ModelTextBaseService.SystemModel_DeviceNameTC_Unknown_Display,
				DeviceNameZT = ModelTextBaseService.SystemModel_DeviceNameZT_Unknown_Display
			};
		}

		_SystemModel = systemModel;

		_logger.LORVENIATraceFormat($"{nameof(SystemService)}.{nameof(Init)}");
	}

	/// <summary>
	/// Deinitialisiert die Klasse.
	/// </summary>
	public void Deinit()
	{
		_SystemModel = null;

		_logger.LORVENIATraceFormat($"{nameof(SystemService)}.{nameof(Deinit)}");
	}

	/// <inheritdoc />
	public SystemModel Get()
	{
		// Init always assigns a non-null model, so Get returns either the stored values or the
		// placeholder.
		if (_SystemModel is null)
		{
			Init();
		}

		return _SystemModel;
	}

	/// <summary>
	/// Löscht die Informationen über die Station, zusätzlich wird die Klasse neu geladen über <see cref="Init"/>.
	/// </summary>
	public void Delete()
	{
		// The outer catch logs failures of both the removal and the reload, so Delete does not
		// throw from these steps.
		try
		{
			try
			{
				using (var dbContext = _DevicecontrollerConfigurationDBContextFactory.CreateDbContext())
				{
					var dbSystemModel = dbContext.TAB_SYSTEM.FirstOrDefault();

					if (dbSystemModel is null)
					{
						// Returning inside the using still runs the finally below, so the cache is
						// reloaded even when there was nothing to delete.
						return;
					}

					dbContext.TAB_SYSTEM.Remove(dbSystemModel);
					dbContext.SaveChanges();
				}

				_logger.LORVENIADebug($"{nameof(SystemService)}.Deleted");
			}
			finally
			{
				// Reloads from whatever row FirstOrDefault now finds, or caches the placeholder
				// when no row is left.
				Init();
			}
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal($"{nameof(SystemService)}.{nameof(Delete)}", ex);
		}
	}

	private SystemModel GetFromDB()
	{
		try
		{
			// During a migration the database is not read, so Init caches the placeholder. It
			// stays cached until something reloads or replaces it.
			if (DevicecontrollerConfigurationDBContextFactory.IsRunningMigration)
			{
				_logger.LORVENIADebug($"{nameof(SystemService)}.{nameof(GetFromDB)} Database migration running.");

				return null;
			}

			using (var dbContext = _DevicecontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				var systemDBModel = dbContext.TAB_SYSTEM.FirstOrDefault();

				if (systemDBModel is null)
				{
					return null;
				}

				var systemModel = _Mapper.Map<SystemModel>(systemDBModel);

				return systemModel;
			}
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal($"{nameof(SystemService)}.{nameof(GetFromDB)}", ex);
		}

		return null;
	}

	/// <summary>
	/// Saves the model into the first TAB_SYSTEM row, or inserts one when the table is empty. Any
	/// failure is logged, the cache is reloaded from the database and a BusinessLayerException is
	/// thrown. An edit the caller made to the cached model is therefore discarded on failure.
	/// </summary>
	private SystemModel AddOrEdit(SystemModel systemModel)
	{
		if (systemModel is null)
		{
			throw new ArgumentNullException(nameof(systemModel));
		}

		try
		{
			using (var dbContext = _DevicecontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				var systemDBModel = dbContext.TAB_SYSTEM.FirstOrDefault();

				if (systemDBModel is null)
				{
					// Sets the Id on the caller's model, usually the cached one, before mapping.
					// If the save then fails, the catch reloads the cache anyway.
					systemModel.Id = Guid.NewGuid();
					systemDBModel = _Mapper.Map<DBSystemModel>(systemModel);
					dbContext.TAB_SYSTEM.Add(systemDBModel);
				}
				else if (systemModel.Id == default)
				{
					// A placeholder was cached while the stored row could not be read; it must not
					// replace the stored values. The catch below reloads the cache from the database.
					throw new InvalidOperationException($"{nameof(SystemService)}.{nameof(AddOrEdit)} placeholder model not saved over stored row.");
				}
				else
				{
					_Mapper.Map(systemModel, systemDBModel);
				}

				dbContext.UpdateLastChangeAndModifier(systemDBModel);

				dbContext.SaveChanges();

				// The cache becomes a new object mapped from the saved row, not the instance the
				// caller edited.
				_SystemModel = _Mapper.Map<SystemModel>(systemDBModel);

				_logger.LORVENIADebug($"{nameof(SystemService)}.{nameof(AddOrEdit)} saved");
			}

			return _SystemModel;
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal($"{nameof(SystemService)}.{nameof(AddOrEdit)}", ex);

			Init();

			throw new BusinessLayerException(ModelTextBaseService.SystemInfoService_EditSystemInfoComment_Failed);
		}
	}

	/// <summary>
	/// A blank comment is not saved, and the current model is returned unchanged. A failure in
	/// AddOrEdit propagates to the caller as a BusinessLayerException.
	/// </summary>
	public SystemModel AddComment(string comment)
	{
		if (string.IsNullOrWhiteSpace(comment))
		{
			_logger.LORVENIADebug($"{nameof(SystemService)}.{nameof(AddComment)} comment null or empty");

			return Get();
		}

		var model = Get();

		// Edits the shared cached instance directly. If the save fails, AddOrEdit reloads the
		// cache so the edit does not stay.
		model.Comment = comment;

		return AddOrEdit(model);
	}

	/// <summary>
	/// Sets the comment to null and saves. Save failures propagate as a BusinessLayerException.
	/// </summary>
	public void DeleteComment()
	{
		var model = Get();

		if (model is null)
		{
			return;
		}

		model.Comment = null;

		AddOrEdit(model);
	}

	public SystemModel EditZT(string deviceName, string standort = null)
	{
		if (string.IsNullOrWhiteSpace(deviceName))
		{
			_logger.LORVENIADebug($"{nameof(SystemService)}.{nameof(EditZT)} DeviceName null or empty.");

			return Get();
		}

		try
		{
			var model = Get();

			// Skips the save when nothing would change: the same device name (case-sensitive), and
			// either no location given or the same location. Example: with stored "A"/"X",
			// EditZT("A") returns the model without a database write, while EditZT("A", "Y")
			// saves.
			if (model != null && string.Equals(model.DeviceNameZT, deviceName, StringComparison.Ordinal) && (standort is null || string.Equals(model.StandortZT, standort, StringComparison.Ordinal)))
			{
				return model;
			}

			model.DeviceNameZT = deviceName;
			// A null standort keeps the stored location, while an empty string replaces it.
			if (standort is not null)
			{
				model.StandortZT = standort;
			}

			return AddOrEdit(model);
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal($"{nameof(SystemService)}.{nameof(EditZT)}", ex);
		}

		// Unlike AddComment, this method logs failures, including the BusinessLayerException from
		// AddOrEdit, and reports them as null.
		return null;
	}

	/// <summary>
	/// Clears both the ZT name and the ZT location in one save. Failures propagate as a
	/// BusinessLayerException.
	/// </summary>
	public void DeleteZT()
	{
		var model = Get();

		if (model is null)
		{
			return;
		}

		model.DeviceNameZT = null;
		model.StandortZT = null;
		AddOrEdit(model);
	}

	/// <summary>
	/// Same flow as EditZT, applied to the TC name and location.
	/// </summary>
	public SystemModel EditTC(string deviceName, string standort = null)
	{
		if (string.IsNullOrWhiteSpace(deviceName))
		{
			_logger.LORVENIADebug($"{nameof(SystemService)}.{nameof(EditTC)} DeviceName null or empty.");

			return Get();
		}

		try
		{
			var model = Get();

			if (model != null && string.Equals(model.DeviceNameTC, deviceName, StringComparison.Ordinal) && (standort is null || string.Equals(model.StandortTC, standort, StringComparison.Ordinal)))
			{
				return model;
			}

			model.DeviceNameTC = deviceName;
			if (standort is not null)
			{
				model.StandortTC = standort;
			}

			return AddOrEdit(model);
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal($"{nameof(SystemService)}.{nameof(EditTC)}", ex);
		}

		return null;
	}

	/// <summary>
	/// Clears both the TC name and the TC location in one save. Failures propagate as a
	/// BusinessLayerException.
	/// </summary>
	public void DeleteTC()
	{
		var model = Get();

		if (model is null)
		{
			return;
		}

		model.DeviceNameTC = null;
		model.StandortTC = null;
		AddOrEdit(model);
	}
}
