/*
 * Reads ZT events from TAB_EVENTS_BUCHUNG in several ways: by Id, pages of not-deleted rows,
 * time-filtered lists overall or for one person token, a count, and the latest deletion or event
 * time. Each public method writes trace lines on entry and exit, validates its arguments, and
 * calls an Internal helper. Each helper holds EventDbLockModel.Lock (shared with the TC add
 * handler) while it opens a read-only context, runs one query and maps the entities to
 * ZTEventModel with AutoMapper. A DatabaseMigrationBusinessLayerException is only logged as a
 * warning and yields a fallback of null, an empty array or 0. Other exceptions are logged and
 * rethrown as BusinessLayerException, except in GetNotDeletedCount.
 */
using System;
using System.Linq;
using System.Reflection;

using AutoMapper;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

using log4net;

using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
  public class ZTEventGetHandler : IZTEventGetHandler
  {
    #region Construction

    public ZTEventGetHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory, IMapper mapper)
    {
        _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns null both when no row has this Id and when a migration exception was caught, so
    /// callers cannot tell these cases apart.
    /// </summary>
    public ZTEventModel Get(Guid eventId)
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(Get), eventId);
      try
      {
        return InternalGet(eventId);
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(Get)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(Get)} failed.", ex);
        // The message comes from a resource text, so the cause appears only in the error log.
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ModelTextBaseService.EventService_Get_Failed);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(Get), eventId);
      }
      // Reached only through the migration catch, because the try block otherwise returns or the
      // other catch throws.
      return null;
    }

    /// <summary>
    /// Returns at most limit not-deleted events, oldest first by SortEventTimeUtc; with limit 50
    /// and 80 such rows, the 50 earliest are returned.
    /// </summary>
    public ZTEventModel[] GetNotDeleted(Int32 limit)
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetNotDeleted), limit);
      if (limit <= 0) throw new ArgumentOutOfRangeException(nameof(limit));
      try
      {
        return InternalGetNotDeleted(limit);
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetNotDeleted)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        String msg = $"{nameof(ZTEventGetHandler)}.{nameof(GetNotDeleted)} failed.";
        ILogExtension.LORVENIAError(_Logger, msg, ex);
        // The same text is written to the log and used as the exception message.
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(msg);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetNotDeleted), limit);
      }
      return null;
    }

    /// <summary>
    /// Filters by an inclusive time range von to bis, either end optional, and sorts by
    /// SortEventTimeUtc in the chosen direction.
    /// </summary>
    public ZTEventModel[] GetAll(Int32 limit, Boolean withDeleted, DateTimeOffset? von, DateTimeOffset? bis, Boolean orderByDescending)
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetAll), limit, withDeleted, von, bis, orderByDescending);
      if (limit <= 0) throw new ArgumentOutOfRangeException(nameof(limit));
      try
      {
        return InternalGetAll(limit, withDeleted, von, bis, orderByDescending);
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetAll)}: {dbMigEx.Message}");
        // Unlike the other methods, a migration exception here gives an empty array instead of
        // null.
        return Array.Empty<ZTEventModel>();
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetAll)} failed.", ex);
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ModelTextBaseService.EventService_GetAll_Failed);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetAll), limit, withDeleted, von, bis, orderByDescending);
      }
    }

    public ZTEventModel[] GetAllForPersonToken(String personToken, Int32 limit, Boolean withDeleted, DateTimeOffset? von, DateTimeOffset? bis, Boolean orderByDescending)
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetAllForPersonToken), personToken, limit, withDeleted, von, bis, orderByDescending);
      // A whitespace-only token is rejected like null, and with ArgumentNullException rather than
      // ArgumentException.
      if (String.IsNullOrWhiteSpace(personToken)) throw new ArgumentNullException(nameof(personToken));
      if (limit <= 0) throw new ArgumentOutOfRangeException(nameof(limit));
      try
      {
        return InternalGetAllForPersonToken(personToken, limit, withDeleted, von, bis, orderByDescending);
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetAllForPersonToken)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetAllForPersonToken)} failed.", ex);
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ModelTextBaseService.EventService_GetAll_Failed);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetAllForPersonToken), personToken, limit, withDeleted, von, bis, orderByDescending);
      }
      return null;
    }

    /// <summary>
    /// Never throws once past the trace line: every caught exception is logged and the method falls
    /// through to 0, so 0 also means the count failed.
    /// </summary>
    public Int32 GetNotDeletedCount()
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetNotDeletedCount));
      try
      {
        return InternalGetNotDeletedCount();
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetNotDeletedCount)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetNotDeletedCount)} failed.", ex);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetNotDeletedCount));
      }
      return 0;
    }

    public DateTimeOffset? GetLastDeletedtime()
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetLastDeletedtime));
      try
      {
        return InternalGetLastDeletedtime();
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetLastDeletedtime)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetLastDeletedtime)} failed.", ex);
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ModelTextBaseService.EventService_GetLastDeletedtime_Failed);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetLastDeletedtime));
      }
      return null;
    }

    public DateTimeOffset? GetLastSavedEventtime()
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(ZTEventGetHandler), nameof(GetLastSavedEventtime));
      try
      {
        return InternalGetLastSavedEventtime();
      }
      catch (DatabaseMigrationBusinessLayerException dbMigEx)
      {
        ILogExtension.LORVENIAWarn(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetLastSavedEventtime)}: {dbMigEx.Message}");
      }
      catch (Exception ex)
      {
        ILogExtension.LORVENIAError(_Logger, $"{nameof(ZTEventGetHandler)}.{nameof(GetLastSavedEventtime)} failed.", ex);
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ModelTextBaseService.EventService_GetLastSavedEventtime_Failed);
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(ZTEventGetHandler), nameof(GetLastSavedEventtime));
      }
      return null;
    }

    #endregion

    #region Helpers


    /// <summary>
    /// Unlike the other helpers, this query does not call AsNoTracking.
    /// </summary>
    private ZTEventModel InternalGet(Guid eventId)
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          var dbItem = dbCtx.TAB_EVENTS_BUCHUNG.Where(w => w.Id == eventId)
            .FirstOrDefault();
          if (dbItem == null)
          {
            // The null is the exception argument, and the Id fills the {0} placeholder.
            ILogExtension.LORVENIAError(_Logger, "Get failed, Event with id: {0} does´t exists", null, eventId.ToString());
            return null;
          }
          return _Mapper.Map<ZTEventModel>(dbItem);
        }
      }
    }

    private ZTEventModel[] InternalGetNotDeleted(Int32 limit)
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          // Take and ToArray run as a single query, so only limit rows are read from the database.
          var dbItems = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking()
            .Where(w => w.IsDeleted == false)
            .OrderBy(o => o.SortEventTimeUtc)
            .Take(limit)
            .ToArray();
          return _Mapper.Map<ZTEventModel[]>(dbItems);
        }
      }
    }

    private ZTEventModel[] InternalGetAll(Int32 limit, Boolean withDeleted, DateTimeOffset? von, DateTimeOffset? bis, Boolean orderByDescending)
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          var dbItems = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking();
          // Each condition is composed onto the IQueryable, so all filtering, sorting and the
          // limit are translated into one database query when ToArray runs.
          if (!withDeleted)
          {
            dbItems = dbItems.Where(w => w.IsDeleted == false);
          }
          if (von != null)
          {
            // Converted to a UTC DateTime to match SortEventTimeUtc; for example, 10:00 at +02:00
            // becomes 08:00 and events from 08:00 UTC on are kept.
            DateTime vonUtc = von.Value
              .ToUniversalTime()
              .DateTime;
            dbItems = dbItems.Where(w => w.SortEventTimeUtc >= vonUtc);
          }
          if (bis != null)
          {
            // Extends bis by one minute less one millisecond so a whole-minute bound covers that
            // minute, e.g. 12:30:00 becomes 12:30:59.999. The guard skips this within a minute of
            // DateTimeOffset.MaxValue, where AddMinutes(1) would throw
            // ArgumentOutOfRangeException.
            if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1))
            {
              bis = bis.Value
                .AddMinutes(1)
                .AddMilliseconds(-1);
            }
            DateTime bisUtc = bis.Value
              .ToUniversalTime()
              .DateTime;
            dbItems = dbItems.Where(w => w.SortEventTimeUtc <= bisUtc);
          }
          // Ordering comes after the filters and before Take, so the limit picks the newest rows
          // when descending and the oldest otherwise.
          if (orderByDescending)
          {
            dbItems = dbItems.OrderByDescending(o => o.SortEventTimeUtc);
          }
          else
          {
            dbItems = dbItems.OrderBy(o => o.SortEventTimeUtc);
          }
          // The public methods reject limit <= 0, so via them Take is always applied.
          if (limit > 0)
          {
            dbItems = dbItems.Take(limit);
          }
          var result = _Mapper.Map<ZTEventModel[]>(dbItems.ToArray());
          ILogExtension.LORVENIADebug(_Logger, "ZTEventGetHandler.GetAll Count {0}.", result?.Length.ToString());
          return result;
        }
      }
    }

    private ZTEventModel[] InternalGetAllForPersonToken(String personToken, Int32 limit, Boolean withDeleted, DateTimeOffset? von, DateTimeOffset? bis, Boolean orderByDescending)
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          // Only rows whose PersonToken equals the given token exactly are read; the filtering
          // after this matches InternalGetAll.
          var dbItems = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking()
            .Where(w => w.PersonToken == personToken);
          if (!withDeleted)
          {
            dbItems = dbItems.Where(w => w.IsDeleted == false);
          }
          if (von != null)
          {
            DateTime vonUtc = von.Value.ToUniversalTime()
              .DateTime;
            dbItems = dbItems.Where(w => w.SortEventTimeUtc >= vonUtc);
          }
          if (bis != null)
          {
            // The same end-of-minute widening and overflow guard as in InternalGetAll.
            if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1))
            {
              bis = bis.Value.AddMinutes(1)
                .AddMilliseconds(-1);
            }
            DateTime bisUtc = bis.Value.ToUniversalTime()
              .DateTime;
            dbItems = dbItems.Where(w => w.SortEventTimeUtc <= bisUtc);
          }
          if (orderByDescending)
          {
            dbItems = dbItems.OrderByDescending(o => o.SortEventTimeUtc);
          }
          else
          {
            dbItems = dbItems.OrderBy(o => o.SortEventTimeUtc);
          }
          if (limit > 0)
          {
            dbItems = dbItems.Take(limit);
          }
          var result = _Mapper.Map<ZTEventModel[]>(dbItems.ToArray());
          ILogExtension.LORVENIADebug(_Logger, "ZTEventGetHandler.GetAllForPersonToken Count {0}.", result?.Length.ToString());
          return result;
        }
      }
    }

    private Int32 InternalGetNotDeletedCount()
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          var dbItems = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking()
            .Where(w => w.IsDeleted == false);
          // Count runs as a database-side count, so no rows are loaded.
          return dbItems.Count();
        }
      }
    }

    private DateTimeOffset? InternalGetLastDeletedtime()
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          // Takes the deleted row with the highest SortDeletedTimeUtc but returns its DeletedTime;
          // null when no row is marked deleted.
          var dbItem = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking()
            .Where(w => w.IsDeleted == true)
            .OrderByDescending(o => o.SortDeletedTimeUtc)
            .FirstOrDefault();

          return dbItem?.DeletedTime;
        }
      }
    }

    private DateTimeOffset? InternalGetLastSavedEventtime()
    {
      lock (EventDbLockModel.Lock)
      {
        using (var dbCtx = _DBContextFactory.CreateReadonlyDbContext())
        {
          // Deleted rows count here too, so the result is the EventTime of the newest row by
          // SortEventTimeUtc, or null when the table is empty.
          var dbItem = dbCtx.TAB_EVENTS_BUCHUNG
            .AsNoTracking()
            .OrderByDescending(o => o.SortEventTimeUtc)
            .FirstOrDefault();

          return dbItem?.EventTime;
        }
      }
    }

    #endregion

    #region Fields

    /// <summary>
    /// The static logger is shared by all instances and resolved from the entry assembly under the
    /// service logger name.
    /// </summary>
    private readonly static ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;
    private readonly IMapper _Mapper;

    #endregion
  }
}
