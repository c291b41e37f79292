/*
 * Reads enroll-finger events from the device controller events database and returns them as
 * EnrollFingerEventModel values. Each public method logs entry and exit, checks its arguments, and
 * hands off to a private Internal method. A DatabaseMigrationBusinessLayerException becomes a
 * warning and a default result, while other exceptions are logged and mostly rethrown as
 * BusinessLayerException. Each Internal method takes the static EventDbLockModel.Lock, opens a new
 * read-only context that is disposed inside the lock, runs one query on TAB_EVENTS_ENROLLFINGER
 * and maps the rows with AutoMapper. Rows flagged IsDeleted stay in the table, and each query
 * chooses whether to filter them out.
 */
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
  /// <summary>
  /// The only instance state is the injected factory and mapper, set once in the constructor.
  /// Concurrent calls are serialized by the static lock, not by anything this instance holds.
  /// </summary>
  public class EnrollFingerEventGetHandler : LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT.IEnrollFingerEventGetHandler
  {
    #region Fields

    /// <summary>
    /// Provides a fresh read-only context for every query, so no context outlives a single Internal
    /// call.
    /// </summary>
    private readonly Interfaces.IDevicecontrollerEventsDBContextFactory _DBContextFactory;

    private readonly IMapper _Mapper;

    /// <summary>
    /// Static, so every instance shares one logger, resolved from the entry assembly and the
    /// service logger name.
    /// </summary>
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

    #endregion

    #region Constructors

    /// <summary>
    /// Both dependencies are required, and null throws ArgumentNullException here, so later methods
    /// use them without checking.
    /// </summary>
    public EnrollFingerEventGetHandler(Interfaces.IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory, IMapper mapper)
    {
      _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
      _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the mapped event with this id, or null when no row matches or a migration exception
    /// occurs. Other failures surface as BusinessLayerException with the EventService_Get_Failed
    /// text, and the original exception exists only in the log.
    /// </summary>
    public EnrollFingerEventModel? Get(Guid eventId)
    {
      _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventGetHandler), nameof(Get), eventId);

      try
      {
        return InternalGet(eventId);
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(Get)}: {e.Message}");
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(Get)} failed.", exception: e);

        throw new BusinessLayerException(ModelTextBaseService.EventService_Get_Failed);
      }
      finally
      {
        _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventGetHandler), nameof(Get), eventId);
      }

      // Reached only after the migration catch, because the try block otherwise returns.
      return null;
    }

    /// <summary>
    /// Returns at most limit events not flagged deleted, oldest first by SortEventTimeUtc. A limit
    /// of zero or less throws ArgumentOutOfRangeException before the try, so it is not wrapped in
    /// BusinessLayerException.
    /// </summary>
    public EnrollFingerEventModel?[] GetNotDeleted(int limit)
    {
      _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventGetHandler), nameof(GetNotDeleted), limit);

      if (limit <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(limit));
      }

      try
      {
        return InternalGetNotDeleted(limit);
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetNotDeleted)}: {e.Message}");
      }
      catch (Exception e)
      {
        string message = $"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetNotDeleted)} failed.";

        _Logger.LORVENIAError(message, exception: e);

        // Unlike the other methods, the thrown message is the composed method text, not a resource
        // string.
        throw new BusinessLayerException(message);
      }
      finally
      {
        _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventGetHandler), nameof(GetNotDeleted), limit);
      }

      // After a migration warning the caller receives null, not an empty array.
      return null;
    }

    /// <summary>
    /// von and bis optionally bound SortEventTimeUtc, withDeleted also returns flagged rows, and
    /// orderByDescending puts the newest first. A migration exception yields an empty array here
    /// rather than null.
    /// </summary>
    public EnrollFingerEventModel?[] GetAll(
      int limit,
      bool withDeleted,
      DateTimeOffset? von = null,
      DateTimeOffset? bis = null,
      bool orderByDescending = false
    )
    {
      _Logger.LORVENIATraceFormat(
        "Enter {0}.{1} ...",
        nameof(EnrollFingerEventGetHandler),
        nameof(GetAll),
        limit,
        withDeleted,
        von,
        bis,
        orderByDescending
      );

      if (limit <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(limit));
      }

      try
      {
        return InternalGetAll(
          limit,
          withDeleted,
          von,
          bis,
          orderByDescending
        );
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAll)}: {e.Message}");

        return [];
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAll)} failed.", exception: e);

        throw new BusinessLayerException(ModelTextBaseService.EventService_GetAll_Failed);
      }
      finally
      {
        _Logger.LORVENIATraceFormat(
          "Leave {0}.{1}",
          nameof(EnrollFingerEventGetHandler),
          nameof(GetAll),
          limit,
          withDeleted,
          von,
          bis,
          orderByDescending
        );
      }
    }

    /// <summary>
    /// personToken must not be null, empty or whitespace, and each of these throws
    /// ArgumentNullException. Matching is by exact equality in the query, and a migration exception
    /// returns null.
    /// </summary>
    public EnrollFingerEventModel?[]? GetAllForPersonToken(
      string personToken,
      int limit,
      bool withDeleted,
      DateTimeOffset? von = null,
      DateTimeOffset? bis = null,
      bool orderByDescending = false
    )
    {
      _Logger.LORVENIATraceFormat(
        "Enter {0}.{1} ...",
        nameof(EnrollFingerEventGetHandler),
        nameof(GetAllForPersonToken),
        personToken,
        limit,
        withDeleted,
        von,
        bis,
        orderByDescending
      );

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
        return InternalGetAllForPersonToken(
          personToken,
          limit,
          withDeleted,
          von,
          bis,
          orderByDescending
        );
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAllForPersonToken)}: {e.Message}");
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAllForPersonToken)} failed.", exception: e);

        throw new BusinessLayerException(ModelTextBaseService.EventService_GetAll_Failed);
      }
      finally
      {
        _Logger.LORVENIATraceFormat(
          "Leave {0}.{1}",
          nameof(EnrollFingerEventGetHandler),
          nameof(GetAllForPersonToken),
          personToken,
          limit,
          withDeleted,
          von,
          bis,
          orderByDescending
        );
      }

      return null;
    }

    /// <summary>
    /// Every exception is logged and swallowed, and the method then returns 0, so a caller cannot
    /// tell a failure from an empty table.
    /// </summary>
    public int GetNotDeletedCount()
    {
      _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventGetHandler), nameof(GetNotDeletedCount));

      try
      {
        return InternalGetNotDeletedCount();
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetNotDeletedCount)}: {e.Message}");
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetNotDeletedCount)} failed.", exception: e);
      }
      finally
      {
        _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventGetHandler), nameof(GetNotDeletedCount));
      }

      return 0;
    }

    /// <summary>
    /// Returns the DeletedTime of the deleted row with the greatest SortDeletedTimeUtc. It returns
    /// null when no row is deleted or on a migration exception.
    /// </summary>
    public DateTimeOffset? GetLastDeletedtime()
    {
      _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventGetHandler), nameof(GetLastDeletedtime));

      try
      {
        return InternalGetLastDeletedtime();
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetLastDeletedtime)}: {e.Message}");
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetLastDeletedtime)} failed.", exception: e);

        throw new BusinessLayerException(ModelTextBaseService.EventService_GetLastDeletedtime_Failed);
      }
      finally
      {
        _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventGetHandler), nameof(GetLastDeletedtime));
      }

      return null;
    }

    /// <summary>
    /// Returns the EventTime of the row with the greatest SortEventTimeUtc, counting deleted rows
    /// too. It returns null for an empty table or on a migration exception.
    /// </summary>
    public DateTimeOffset? GetLastSavedEventtime()
    {
      _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventGetHandler), nameof(GetLastSavedEventtime));

      try
      {
        return InternalGetLastSavedEventtime();
      }
      catch (DatabaseMigrationBusinessLayerException e)
      {
        _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetLastSavedEventtime)}: {e.Message}");
      }
      catch (Exception e)
      {
        _Logger.LORVENIAError($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetLastSavedEventtime)} failed.", exception: e);

        throw new BusinessLayerException(ModelTextBaseService.EventService_GetLastSavedEventtime_Failed);
      }
      finally
      {
        _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventGetHandler), nameof(GetLastSavedEventtime));
      }

      return null;
    }

    private EnrollFingerEventModel? InternalGet(Guid eventId)
    {
      // The lock is taken before the context is created, so both creation and query run
      // exclusively against any other code locking the same object.
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // This query does not call AsNoTracking, but the context is disposed right after mapping,
        // so the tracked entity does not outlive the call.
        EventEnrollFingerEntity? eventEntity = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER.FirstOrDefault(w => w.Id == eventId);

        if (eventEntity == null)
        {
          // A missing id is logged at error level, yet the caller receives null rather than an
          // exception.
          _Logger.LORVENIAError("Get failed, Event with id: {0} does´t exists", null, eventId.ToString());

          return null;
        }

        EnrollFingerEventModel? eventModel = _Mapper.Map<EnrollFingerEventModel>(eventEntity);

        return eventModel;
      }
    }

    private EnrollFingerEventModel?[] InternalGetNotDeleted(int limit)
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        EventEnrollFingerEntity?[] eventEntities = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking()
          .Where(w => w.IsDeleted == false)
          .OrderBy(o => o.SortEventTimeUtc)
          .Take(limit)
          .ToArray();

        // The mapped array has one element per fetched row, in query order.
        EnrollFingerEventModel?[] eventModels = _Mapper.Map<EnrollFingerEventModel?[]>(eventEntities);

        return eventModels;
      }
    }

    private EnrollFingerEventModel?[] InternalGetAll(
      int limit,
      bool withDeleted,
      DateTimeOffset? von,
      DateTimeOffset? bis,
      bool orderByDescending
    )
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // The query is built up in steps, and no SQL runs until ToArray.
        IQueryable<EventEnrollFingerEntity?> eventsQuery = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking();

        if (withDeleted == false)
        {
          eventsQuery = eventsQuery.Where(e => e.IsDeleted == false);
        }

        if (von != null)
        {
          // The lower bound is converted to UTC before comparison: 12:00 at +02:00 becomes 10:00,
          // and DateTime drops the offset to match SortEventTimeUtc.
          DateTime vonUtc = von.Value.ToUniversalTime().DateTime;

          eventsQuery = eventsQuery.Where(e => e.SortEventTimeUtc >= vonUtc);
        }

        if (bis != null)
        {
          // Widens bis to the last millisecond of its minute, so 10:15:00 becomes 10:15:59.999 and
          // events anywhere in that minute are included. Within one minute of
          // DateTimeOffset.MaxValue the widening is skipped, because AddMinutes(1) would throw
          // there.
          if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1))
          {
            bis = bis.Value.AddMinutes(1).AddMilliseconds(-1);
          }

          DateTime bisUtc = bis.Value.ToUniversalTime().DateTime;

          eventsQuery = eventsQuery.Where(e => e.SortEventTimeUtc <= bisUtc);
        }

        // Ordering is applied before Take, so the limit keeps the first rows in the chosen
        // direction.
        eventsQuery = orderByDescending == true
          ? eventsQuery.OrderByDescending(e => e.SortEventTimeUtc)
          : eventsQuery.OrderBy(e => e.SortEventTimeUtc);

        // Public callers already reject a limit of zero or less, so Take always applies on those
        // paths.
        if (limit > 0)
        {
          eventsQuery = eventsQuery.Take(limit);
        }

        EventEnrollFingerEntity?[] eventEntities = eventsQuery.ToArray();

        EnrollFingerEventModel?[] eventModels = _Mapper.Map<EnrollFingerEventModel?[]>(eventEntities);

        // Logs the number of returned events at debug level.
        _Logger.LORVENIADebug($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAll)} Count {{0}}.", eventModels?.Length.ToString());

        return eventModels;
      }
    }

    private EnrollFingerEventModel?[] InternalGetAllForPersonToken(
      string personToken,
      int limit,
      bool withDeleted,
      DateTimeOffset? von,
      DateTimeOffset? bis,
      bool orderByDescending
    )
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // The person filter comes first, and the optional filters below narrow the query further.
        IQueryable<EventEnrollFingerEntity> eventsQuery = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking()
          .Where(e => e.PersonToken == personToken);

        if (withDeleted == false)
        {
          eventsQuery = eventsQuery.Where(e => e.IsDeleted == false);
        }

        if (von != null)
        {
          DateTime vonUtc = von.Value.ToUniversalTime().DateTime;

          eventsQuery = eventsQuery.Where(e => e.SortEventTimeUtc >= vonUtc);
        }

        if (bis != null)
        {
          // Uses the same end-of-minute widening and MaxValue guard as InternalGetAll.
          if (bis.Value < DateTimeOffset.MaxValue.AddMinutes(-1))
          {
            bis = bis.Value.AddMinutes(1).AddMilliseconds(-1);
          }

          DateTime bisUtc = bis.Value.ToUniversalTime().DateTime;

          eventsQuery = eventsQuery.Where(e => e.SortEventTimeUtc <= bisUtc);
        }

        eventsQuery = orderByDescending == true
          ? eventsQuery.OrderByDescending(e => e.SortEventTimeUtc)
          : eventsQuery.OrderBy(e => e.SortEventTimeUtc);

        if (limit > 0)
        {
          eventsQuery = eventsQuery.Take(limit);
        }

        EventEnrollFingerEntity?[] eventEntities = eventsQuery.ToArray();

        EnrollFingerEventModel?[] eventModels = _Mapper.Map<EnrollFingerEventModel?[]>(eventEntities);

        _Logger.LORVENIADebug($"{nameof(EnrollFingerEventGetHandler)}.{nameof(GetAllForPersonToken)} Count {{0}}.", eventModels?.Length.ToString());

        return eventModels;
      }
    }

    private int InternalGetNotDeletedCount()
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // Count is translated into the query, so rows are counted in the database and not loaded.
        int eventCount = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking()
          .Where(w => w.IsDeleted == false)
          .Count();

        return eventCount;
      }
    }

    private DateTimeOffset? InternalGetLastDeletedtime()
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // Sorts by the UTC sort column but returns the DeletedTime offset value of the first row.
        var lastDeletedEvent = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking()
          .Where(w => w.IsDeleted == true)
          .OrderByDescending(o => o.SortDeletedTimeUtc)
          .FirstOrDefault();

        if (lastDeletedEvent == null)
        {
          return null;
        }

        var lastDeletedEventtime = lastDeletedEvent.DeletedTime;

        return lastDeletedEventtime;
      }
    }

    private DateTimeOffset? InternalGetLastSavedEventtime()
    {
      lock (EventDbLockModel.Lock)
      {
        using var devicecontrollerEventsDBContext = _DBContextFactory.CreateReadonlyDbContext();

        // No IsDeleted filter, so the latest event time counts deleted rows too.
        var lastSavedEvent = devicecontrollerEventsDBContext
          .TAB_EVENTS_ENROLLFINGER
          .AsNoTracking()
          .OrderByDescending(o => o.SortEventTimeUtc)
          .FirstOrDefault();

        if (lastSavedEvent == null)
        {
          return null;
        }

        var lastSavedEventtime = lastSavedEvent.EventTime;

        return lastSavedEventtime;
      }
    }

    #endregion
  }
}
