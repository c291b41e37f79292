/*
 * Writes ZE parameters to the database in two modes. SaveAll appends the request's parameters as
 * new rows. ReplaceAll marks every existing row for removal and adds the request's parameters in
 * the same context before a single SaveChanges. Both public methods log entry and exit, let
 * BusinessLayerException through and wrap other failures, and both do their database work under
 * the injected lock object. AddAll is the shared adding step and leaves saving to its caller.
 */
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;

public class ZEParameterSaveHandler : IZEParameterSaveHandler
{
	#region Fields.
	private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	private readonly object _Lock;
	private readonly IMapper _Mapper;
	private readonly IZeiterfassungscontrollerDBContextFactory _DBContextFactory;
	#endregion

	#region Constructor.
	public ZEParameterSaveHandler(
		ZEParameterLockObject logoLockObject,
		IZeiterfassungscontrollerDBContextFactory dbContextFactory,
		IMapper mapper)
	{
		_Lock = logoLockObject ?? throw new ArgumentNullException(nameof(logoLockObject));
		_DBContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
		_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
	}
	#endregion

	#region Implementation of IZEParameterSaveHandler.
	public void SaveAll(ZEParameterSaveAllRequestModel saveRequestModel)
	{
		_Logger.LORVENIATraceFormat("Enter {0}.{1} '{2}' ...", nameof(ZEParameterSaveHandler), nameof(SaveAll), saveRequestModel);
		// The null check sits before the try block, so a null request surfaces as
		// ArgumentNullException instead of being wrapped; the entry trace above has already logged
		// the null value.
		ArgumentNullException.ThrowIfNull(saveRequestModel);
		try
		{
			InternalSaveAll(saveRequestModel);
		}
		catch (BusinessLayerException e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterSaveHandler)}.{nameof(SaveAll)}", e);
			throw;
		}
		catch (Exception e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterSaveHandler)}.{nameof(SaveAll)} failed.", e);
			throw new BusinessLayerException(ZTResourceModelText.ZEParameterSaveHandler_SaveAll_Failed);
		}
		finally
		{
			_Logger.LORVENIATraceFormat("Leave {0}.{1} '{2}'", nameof(ZEParameterSaveHandler), nameof(SaveAll), saveRequestModel);
		}
	}

	private void InternalSaveAll(ZEParameterSaveAllRequestModel saveRequestModel)
	{
		// A null or empty list returns before the lock is taken or a context is created, so
		// SaveAll with nothing to save touches no rows.
		if (saveRequestModel.ZEParameters == null
			|| saveRequestModel.ZEParameters.Count <= 0)
		{
			_Logger.LORVENIADebug($"{nameof(ZEParameterSaveHandler)}.{nameof(InternalSaveAll)}. Keine ZEParameter vorhanden.");
			return;
		}
		lock (_Lock)
		{
			using var dbContext = _DBContextFactory.CreateDbContext();
			var mappedZEParameters = _Mapper.Map<DBZEParameterModel[]>(saveRequestModel.ZEParameters);
			foreach (var mappedZeParameter in mappedZEParameters)
			{
				// Each row gets a fresh Guid that replaces any Id the mapped model carried, so
				// saving the same parameters twice adds two rows; nothing here checks for a Key
				// that already exists.
				mappedZeParameter.Id = Guid.NewGuid();
				dbContext.UpdateLastChangeAndModifier(mappedZeParameter);
				dbContext.TAB_ZEPARAMETER.Add(mappedZeParameter);
			}
			dbContext.SaveChanges();
		}
		_Logger.LORVENIATraceFormat("{0}.{1} saved", nameof(ZEParameterSaveHandler), nameof(InternalSaveAll));
	}

	/// <inheritdoc />
	public void ReplaceAll(ZEParameterSaveAllRequestModel saveRequestModel)
	{
		_Logger.LORVENIATraceFormat("Enter {0}.{1} '{2}' ...", nameof(ZEParameterSaveHandler), nameof(ReplaceAll), saveRequestModel);
		ArgumentNullException.ThrowIfNull(saveRequestModel);
		try
		{
			InternalReplaceAll(saveRequestModel);
		}
		catch (BusinessLayerException e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterSaveHandler)}.{nameof(ReplaceAll)}", e);
			throw;
		}
		catch (Exception e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterSaveHandler)}.{nameof(ReplaceAll)} failed.", e);
			throw new BusinessLayerException(ZTResourceModelText.ZEParameterSaveHandler_SaveAll_Failed);
		}
		finally
		{
			_Logger.LORVENIATraceFormat("Leave {0}.{1} '{2}'", nameof(ZEParameterSaveHandler), nameof(ReplaceAll), saveRequestModel);
		}
	}

	private void InternalReplaceAll(ZEParameterSaveAllRequestModel saveRequestModel)
	{
		lock (_Lock)
		{
			using var dbContext = _DBContextFactory.CreateDbContext();
			// The removal is only marked here, and the adds follow in the same context, so nothing
			// is written before the SaveChanges call below.
			dbContext.TAB_ZEPARAMETER.RemoveRange(dbContext.TAB_ZEPARAMETER);
			// When the request list is null or empty, AddAll adds nothing, but the removal above
			// still runs, so ReplaceAll with an empty list clears the table.
			AddAll(saveRequestModel, dbContext);
			dbContext.SaveChanges();
		}
		_Logger.LORVENIATraceFormat("{0}.{1} saved", nameof(ZEParameterSaveHandler), nameof(InternalReplaceAll));
	}

	/// <summary>
	/// Only stages entities on the given context; the caller owns that context and must call
	/// SaveChanges for anything to be stored.
	/// </summary>
	private void AddAll(ZEParameterSaveAllRequestModel saveRequestModel, ZeiterfassungscontrollerDBContext dbContext)
	{
		if (saveRequestModel.ZEParameters == null
			|| saveRequestModel.ZEParameters.Count <= 0)
		{
			_Logger.LORVENIADebug($"{nameof(ZEParameterSaveHandler)}.{nameof(AddAll)}. Keine ZEParameter vorhanden.");
			return;
		}
		var mappedZEParameters = _Mapper.Map<DBZEParameterModel[]>(saveRequestModel.ZEParameters);
		foreach (var mappedZeParameter in mappedZEParameters)
		{
			mappedZeParameter.Id = Guid.NewGuid();
			dbContext.UpdateLastChangeAndModifier(mappedZeParameter);
			dbContext.TAB_ZEPARAMETER.Add(mappedZeParameter);
		}
	}
	#endregion
}
