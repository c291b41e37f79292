/*
 * Reads all stored ZE parameters and returns them mapped to business models. GetAll logs entry and
 * exit and turns unexpected failures into a BusinessLayerException, while InternalGetAll does the
 * read inside the lock taken on the injected lock object.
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
using log4net;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;

public class ZEParameterGetHandler : IZEParameterGetHandler
{
	#region Fields.
	private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
	private readonly object _Lock;
	private readonly IZeiterfassungscontrollerDBContextFactory _DBContextFactory;
	private readonly IMapper _Mapper;
	#endregion

	#region Constructor.
	public ZEParameterGetHandler(
		ZEParameterLockObject logoLockObject,
		IZeiterfassungscontrollerDBContextFactory dbContextFactory,
		IMapper mapper)
	{
		_Lock = logoLockObject ?? throw new ArgumentNullException(nameof(logoLockObject));
		_DBContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
		_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
	}
	#endregion

	#region Implementation of IZEParameterGetHandler.
	/// <inheritdoc />
	public ZEParameterGetAllResponseModel GetAll()
	{
		_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZEParameterGetHandler), nameof(GetAll));
		try
		{
			return InternalGetAll();
		}
		catch (BusinessLayerException e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterGetHandler)}.{nameof(GetAll)}", e);
			// Business exceptions pass through unchanged, and every failure reaches the caller,
			// because unlike DeleteAll there is no flag to swallow errors.
			throw;
		}
		catch (Exception e)
		{
			_Logger.LORVENIAError($"{nameof(ZEParameterGetHandler)}.{nameof(GetAll)} failed.", e);
			// Other exceptions become a BusinessLayerException with only a resource text, so the
			// original details exist only in the log entry above.
			throw new BusinessLayerException(ZTResourceModelText.ZEParameterGetHandler_GetAll_Failed);
		}
		finally
		{
			_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ZEParameterGetHandler), nameof(GetAll));
		}
	}
	#endregion

	#region Methods.
	private ZEParameterGetAllResponseModel InternalGetAll()
	{
		lock (_Lock)
		{
			using var dbContext = _DBContextFactory.CreateDbContext();
			// ToArray runs the query while the lock is held and the context is still alive, before
			// the using declaration disposes it at the end of the block. An empty table yields an
			// empty ZEParameters list.
			var dbZEParameterModels = dbContext.TAB_ZEPARAMETER.ToArray();
			return new ZEParameterGetAllResponseModel
			{
				ZEParameters = _Mapper.Map<List<ZEParameterModel>>(dbZEParameterModels),
			};
		}
	}
	#endregion
}
