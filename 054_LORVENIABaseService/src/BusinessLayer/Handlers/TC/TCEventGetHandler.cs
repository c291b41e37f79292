/*
 * Reads event records from the TAB_EVENTS_TCEREIGNIS table and returns them as TCEventModel
 * objects mapped with AutoMapper. Each public method logs entry and exit, checks its arguments,
 * then calls a private Internal method that takes the shared EventDbLockModel.Lock, opens its own
 * read-only context, runs one query and disposes the context. A
 * DatabaseMigrationBusinessLayerException is logged as a warning and turned into a fallback value
 * (null, an empty array or 0). Other exceptions are logged and rethrown as BusinessLayerException,
 * except in GetNotDeletedCount, which returns 0.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Base.Service.Extensions;
using Microsoft.EntityFrameworkCore;
namespace LORVENIA.Base.Service.BusinessLayer.Handlers.TC
{
	public class TCEventGetHandler : ITCEventGetHandler
	{
		#region private const, static, vars

		/// <summary>
		/// The static trace logger variable
		/// </summary>
		private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

		/// <summary>
		/// Each Internal method creates a fresh read-only context from this factory and disposes it
		/// before returning.
		/// </summary>
		private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;

		private readonly IMapper _Mapper;

		#endregion

		#region ctor

		/// <exception cref="ArgumentNullException"></exception>
		public TCEventGetHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory, IMapper mapper)
		{
			// Both dependencies are required; a null argument fails construction at once.
			_DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
			_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		}

		#endregion

		#region public methods

		/// <summary>
		/// Returns null in two cases: no row has this id, or the database raised a migration
		/// exception. Any other failure reaches the caller as a BusinessLayerException with a
		/// resource message, and the original exception is only logged.
		/// </summary>
		public TCEventModel? Get(Guid eventId)
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(Get), eventId);

			try
			{
				return InternalGet(eventId);
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(Get)}: {dbMigEx.Message}");
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.Get failed.", ex);
				throw new BusinessLayerException(Resources.ModelTextBaseService.EventService_Get_Failed);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(Get), eventId);
			}

			// Reached only through the migration catch, because the try block otherwise returns.
			return null;
		}

		/// <exception cref="BusinessLayerException"></exception>
		public TCEventModel[]? GetNotDeleted(int limit)
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetNotDeleted), limit);

			// The check sits outside the try, so the ArgumentOutOfRangeException reaches the
			// caller unwrapped rather than as a BusinessLayerException.
			if (limit <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(limit));
			}

			try
			{
				return InternalGetNotDeleted(limit);
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetNotDeleted)}: {dbMigEx.Message}");
			}
			catch (Exception ex)
			{
				var crlExMsg = $"{nameof(TCEventGetHandler)}.{nameof(GetNotDeleted)} failed.";
				_Logger.LORVENIAError(crlExMsg, ex);
				// Unlike the other methods, the rethrown message is built from the method name
				// rather than a resource text.
				throw new BusinessLayerException(crlExMsg);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetNotDeleted), limit);
			}

			return null;
		}

		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public TCEventModel[] GetAll(int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending)
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetAll), limit, withDeleted, von, bis, orderByDescending);

			if (limit <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(limit));
			}

			try
			{
				return InternalGetAll(limit, withDeleted, von, bis, orderByDescending);
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetAll)}: {dbMigEx.Message}");

				// GetAll returns an empty array on a migration exception, while
				// GetAllForPersonToken returns null in the same case.
				return Array.Empty<TCEventModel>();
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.GetAll failed.", ex);
				throw new BusinessLayerException(Resources.ModelTextBaseService.EventService_GetAll_Failed);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetAll), limit, withDeleted, von, bis, orderByDescending);
			}
		}

		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public TCEventModel[]? GetAllForPersonToken(string personToken, int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending)
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetAllForPersonToken), personToken, limit, withDeleted, von, bis, orderByDescending);

			// A whitespace-only token is rejected the same way as null or empty.
			if (string.IsNullOrWhiteSpace(personToken))
			{
				throw new ArgumentNullException(nameof(personToken));
			}

			if (limit <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(limit));
			}

			try
			{
				return InternalGetAllForPersonToken(personToken, limit, withDeleted, von, bis, orderByDescending);
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetAllForPersonToken)}: {dbMigEx.Message}");

				return null;
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.GetAllForPersonToken failed.", ex);
				throw new BusinessLayerException(Resources.ModelTextBaseService.EventService_GetAll_Failed);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetAllForPersonToken), personToken, limit, withDeleted, von, bis, orderByDescending);
			}
		}

		/// <summary>
		/// Never throws for database errors: a migration or any other failure is logged and yields
		/// 0, just like an empty table.
		/// </summary>
		public int GetNotDeletedCount()
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetNotDeletedCount));

			try
			{
				return InternalGetNotDeletedCount();
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetNotDeletedCount)}: {dbMigEx.Message}");
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.GetNotDeletedCount failed.", ex);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetNotDeletedCount));
			}

			return 0;
		}

		/// <summary>
		/// Returns the deletion timestamp of the most recently deleted record (MAX over SortDeletedTimeUtc)
		/// </summary>
		public DateTimeOffset? GetLastDeletedtime()
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetLastDeletedtime));

			try
			{
				return InternalGetLastDeletedtime();
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetLastDeletedtime)}: {dbMigEx.Message}");
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.GetLastDeletedtime failed.", ex);
				throw new BusinessLayerException(Resources.ModelTextBaseService.EventService_GetLastDeletedtime_Failed);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetLastDeletedtime));
			}

			return null;
		}

		/// <summary>
		/// Returns the event time of the most recently saved record
		/// (MAX over <see cref="DBContext.Events.DBModels.EventTCEreignisEntity.SortEventTimeUtc"/>)
		/// </summary>
		public DateTimeOffset? GetLastSavedEventtime()
		{
			_Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventGetHandler), nameof(GetLastSavedEventtime));

			try
			{
				return InternalGetLastSavedEventtime();
			}
			catch (DatabaseMigrationBusinessLayerException dbMigEx)
			{
				_Logger.LORVENIAWarn($"{nameof(TCEventGetHandler)}.{nameof(GetLastSavedEventtime)}: {dbMigEx.Message}");
			}
			catch (Exception ex)
			{
				_Logger.LORVENIAError("TCEventGetHandler.GetLastSavedEventtime failed.", ex);
				throw new BusinessLayerException(Resources.ModelTextBaseService.EventService_GetLastSavedEventtime_Failed);
			}
			finally
			{
				_Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventGetHandler), nameof(GetLastSavedEventtime));
			}

			return null;
		}

		#endregion

		#region private methods

		/// <returns>Entity By Id or Null if Not Exists</returns>
		private TCEventModel? InternalGet(Guid eventId)
		{
			// Every query in this class runs under the same lock, so these reads are serialized
			// with each other and with any other code locking that object.
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// Mapping happens while the context is still open, because the using declaration
				// disposes it only at the end of the block.
				var t = dbContext.TAB_EVENTS_TCEREIGNIS.Where(w => w.Id == eventId).FirstOrDefault();

				if (t == null)
				{
					// A missing id is logged at error level, although the caller only sees null.
					_Logger.LORVENIAError("Get failed, Event with id: {0} does´t exists", null, eventId.ToString());
					return null;
				}

				return _Mapper.Map<TCEventModel>(t);
			}
		}


		private TCEventModel[]? InternalGetNotDeleted(int limit)
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// Returns the oldest not-deleted events first, at most limit rows, ordered by
				// SortEventTimeUtc.
				var t = dbContext.TAB_EVENTS_TCEREIGNIS
					.AsNoTracking()
					.Where(w => w.IsDeleted == false)
					.OrderBy(o => o.SortEventTimeUtc)
					.Take(limit)
					.ToArray();

				return _Mapper.Map<TCEventModel[]>(t);
			}
		}

		private TCEventModel[] InternalGetAll(int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending)
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				var t = dbContext.TAB_EVENTS_TCEREIGNIS.AsNoTracking();

				if (!withDeleted)
				{
					t = t.Where(w => w.IsDeleted == false);
				}

				if (von != null)
				{
					// The lower bound is converted to UTC so it can be compared with the UTC sort
					// column; for example 10:00+02:00 becomes 08:00 UTC.
					DateTime vonUtc = von.Value.ToUniversalTime().DateTime;
					t = t.Where(e => e.SortEventTimeUtc >= vonUtc);
				}

				if (bis != null)
				{
					// +1m and -1ms because of EF Core - see https://github.com/dotnet/efcore/issues/16438
					if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1d))
					{
						// Widens the upper bound to the end of its minute so the whole minute is
						// included: 10:15:00+02:00 becomes 10:15:59.999+02:00. Adding a minute
						// near DateTimeOffset.MaxValue would throw, which is why the guard above
						// skips values that close to it.
						bis = bis.Value.AddMinutes(1d).AddMilliseconds(-1d);
					}

					// Continuing the example, the widened bound becomes 08:15:59.999 UTC before it
					// is compared with SortEventTimeUtc.
					DateTime bisUtc = bis.Value.ToUniversalTime().DateTime;
					t = t.Where(e => e.SortEventTimeUtc <= bisUtc);
				}

				if (orderByDescending)
				{
					// Sorting is always by event time; the flag only chooses newest-first or
					// oldest-first, and it comes before Take so the limit keeps the right end.
					t = t.OrderByDescending(e => e.SortEventTimeUtc);
				}
				else
				{
					t = t.OrderBy(e => e.SortEventTimeUtc);
				}

				// The public method has already rejected limit values of 0 or less, so Take is
				// applied on every call from it.
				if (limit > 0)
				{
					t = t.Take(limit);
				}

				// ToArray runs the query inside the lock and before the context is disposed;
				// mapping then works on the loaded entities.
				var result = _Mapper.Map<TCEventModel[]>(t.ToArray());

				// Logs how many events were returned after filtering and the limit.
				_Logger.LORVENIADebug("TCEventGetHandler.GetAll Count {0}.", result?.Length.ToString());
				return result;
			}
		}

		private TCEventModel[]? InternalGetAllForPersonToken(string personToken, int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending)
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// Matches the person token exactly; the remaining filters, order and limit then
				// work as in InternalGetAll.
				var t = dbContext.TAB_EVENTS_TCEREIGNIS.AsNoTracking().Where(e => e.PersonToken == personToken);

				if (!withDeleted)
				{
					t = t.Where(w => w.IsDeleted == false);
				}

				if (von != null)
				{
					DateTime vonUtc = von.Value.ToUniversalTime().DateTime;
					t = t.Where(e => e.SortEventTimeUtc >= vonUtc);
				}

				if (bis != null)
				{
					// +1m and -1ms because of EF Core - see https://github.com/dotnet/efcore/issues/16438
					if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1d))
					{
						bis = bis.Value.AddMinutes(1d).AddMilliseconds(-1d);
					}

					DateTime bisUtc = bis.Value.ToUniversalTime().DateTime;
					t = t.Where(e => e.SortEventTimeUtc <= bisUtc);
				}

				if (orderByDescending)
				{
					t = t.OrderByDescending(e => e.SortEventTimeUtc);
				}
				else
				{
					t = t.OrderBy(e => e.SortEventTimeUtc);
				}

				if (limit > 0)
				{
					t = t.Take(limit);
				}

				// The query runs here, still under the lock and with the context open.
				var result = _Mapper.Map<TCEventModel[]>(t.ToArray());

				_Logger.LORVENIADebug("TCEventGetHandler.GetAllForPersonToken Count {0}.", result?.Length.ToString());
				return result;
			}
		}


		private int InternalGetNotDeletedCount()
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// Count is evaluated by the database, so no rows are loaded.
				var t = dbContext.TAB_EVENTS_TCEREIGNIS
					.AsNoTracking()
					.Where(w => w.IsDeleted == false)
					.Count();

				return t;
			}
		}

		private DateTimeOffset? InternalGetLastDeletedtime()
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// Among deleted rows, the one with the latest SortDeletedTimeUtc comes first. Its
				// DeletedTime is returned rather than the UTC sort column.
				var result = dbContext.TAB_EVENTS_TCEREIGNIS
					.AsNoTracking()
					.Where(w => w.IsDeleted == true)
					.OrderByDescending(o => o.SortDeletedTimeUtc)
					.FirstOrDefault();

				if (result == null)
				{
					// With no deleted rows the result is null, since default for DateTimeOffset?
					// is null.
					return default;
				}

				return result.DeletedTime;
			}
		}

		private DateTimeOffset? InternalGetLastSavedEventtime()
		{
			lock (EventDbLockModel.Lock)
			{
				using var dbContext = _DBContextFactory.CreateReadonlyDbContext();
				// No IsDeleted filter is applied, so deleted events also count as the latest saved
				// event.
				var result = dbContext.TAB_EVENTS_TCEREIGNIS
					.AsNoTracking()
					.OrderByDescending(o => o.SortEventTimeUtc)
					.FirstOrDefault();

				if (result == null)
				{
					return default;
				}

				// Returns EventTime from the row with the greatest SortEventTimeUtc, or null above
				// when the table is empty.
				return result.EventTime;
			}
		}
		#endregion
	}
}
