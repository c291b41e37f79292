/*
 * Removes every stored ZE parameter row while holding a lock. DeleteAll logs entry and exit, runs
 * InternalDeleteAll, and then either rethrows a failure or swallows it, depending on its flag.
 */
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using log4net;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;

public class ZEParameterDeleteHandler : IZEParameterDeleteHandler
{
	#region Fields.
	private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	/// <summary>
	/// Holds the injected ZEParameterLockObject instance itself as the monitor, so handlers given
	/// the same instance exclude each other's database work.
	/// </summary>
	private readonly object _Lock;
	private readonly IZeiterfassungscontrollerDBContextFactory _DBContextFactory;
	#endregion

	#region Constructor.
	public ZEParameterDeleteHandler(
		ZEParameterLockObject logoLockObject,
		IZeiterfassungscontrollerDBContextFactory dbContextFactory)
	{
		_Lock = logoLockObject ?? throw new ArgumentNullException(nameof(logoLockObject));
		_DBContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
	}
	#endregion

	#region Implementation of IZEParameterDeleteHandler.
	/// <inheritdoc />
	public void DeleteAll(bool throwException = true)
	{
		_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZEParameterDeleteHandler), nameof(DeleteAll));
		try
		{
			InternalDeleteAll();
		}
		catch (BusinessLayerException e)
		{
			_Logger.LORVENIAError(nameof(ZEParameterDeleteHandler) + "." + nameof(DeleteAll), e);
			// With throwException false, a failure is only logged and the call returns normally,
			// so the caller cannot tell whether the rows were removed.
			if (throwException)
			{
				throw;
			}
		}
		catch (Exception e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterDeleteHandler)}.{nameof(DeleteAll)} failed.", e);
			if (throwException)
			{
				// Other exceptions are replaced by a BusinessLayerException carrying only a
				// resource text, so the original details survive only in the log entry above.
				throw new BusinessLayerException(ZTResourceModelText.ZTCorporateIdentityLogoDeleteHandler_Delete_Failed);
			}
		}
		finally
		{
			_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZEParameterDeleteHandler), nameof(DeleteAll));
		}
	}
	#endregion

	#region Methods.
	private void InternalDeleteAll()
	{
		lock (_Lock)
		{
			using var dbContext = _DBContextFactory.CreateDbContext();
			// Enumerating the set reads all rows and marks each one for removal; an empty table
			// marks nothing.
			dbContext.TAB_ZEPARAMETER.RemoveRange(dbContext.TAB_ZEPARAMETER);
			dbContext.SaveChanges();
		}
	}
	#endregion
}
