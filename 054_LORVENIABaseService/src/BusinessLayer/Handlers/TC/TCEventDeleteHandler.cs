/*
 * Deletes TC event rows in the events database, either outright, by marking them deleted together
 * with the data hub token and URL, or in bulk. Each public method traces entry and exit and
 * forwards to a private worker that runs under the shared EventDbLockModel.Lock, so these
 * deletions never overlap each other within the process. A DatabaseMigrationBusinessLayerException
 * is logged as a warning and swallowed. Any other failure is logged and rethrown as a
 * BusinessLayerException. Every worker opens its own short-lived context from the injected factory
 * and commits with a single SaveChanges call.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.TC
{
    public class TCEventDeleteHandler : ITCEventDeleteHandler
    {
        /// <summary>
        /// The static logger is created once for the entry assembly under the service logger name
        /// and is shared by all instances.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// The factory is held instead of a context, so each operation gets a fresh context that is
        /// disposed when the operation ends.
        /// </summary>
        private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;


        public TCEventDeleteHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory)
        {
            _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
        }


        /// <summary>
        /// Removes the row outright. An unknown id is only logged as an error, so callers get no
        /// exception for it.
        /// </summary>
        public void Delete(Guid eventId)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventDeleteHandler), nameof(Delete), eventId);

            try
            {
                this.InternalDelete(eventId);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                // Migration exceptions end the call quietly, so the caller sees success even
                // though nothing was removed.
                _Logger.LORVENIAWarn(nameof(TCEventDeleteHandler) + "." + nameof(Delete) + ": " + e.Message);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError(nameof(TCEventDeleteHandler) + "." + nameof(Delete) + " failed.", ex);
                // The wrapped message is the full exception text, stack trace included, not a
                // resource string.
                throw new BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventDeleteHandler), nameof(Delete), eventId);
            }
        }


        /// <summary>
        /// Soft delete. The row stays in the table, flagged and stamped, so the data hub token and
        /// URL can be kept with it.
        /// </summary>
        public void Delete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventDeleteHandler), nameof(Delete), eventId, dataHubUrl);

            // These checks sit outside the try block, so the ArgumentNullException reaches the
            // caller without being wrapped.
            if (string.IsNullOrWhiteSpace(dataHubToken)) { throw new ArgumentNullException(nameof(dataHubToken)); }
            if (string.IsNullOrWhiteSpace(dataHubUrl)) { throw new ArgumentNullException(nameof(dataHubUrl)); }

            try
            {
                this.InternalDelete(eventId, dataHubToken, dataHubUrl);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn(nameof(TCEventDeleteHandler) + "." + nameof(Delete) + ": " + e.Message);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError(nameof(TCEventDeleteHandler) + "." + nameof(Delete) + " failed.", ex);
                throw new BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventDeleteHandler), nameof(Delete), eventId, dataHubUrl);
            }
        }


        /// <summary>
        /// Null or a negative count removes every row. A count of zero or more keeps that many of
        /// the newest rows.
        /// </summary>
        public void DeleteAll(int? countKeepLatestEvents = null)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents);

            try
            {
                this.InternalDeleteAll(countKeepLatestEvents);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn(nameof(TCEventDeleteHandler) + "." + nameof(DeleteAll) + ": " + e.Message);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(TCEventDeleteHandler)}.{nameof(DeleteAll)} failed.", ex);
                // Unlike Delete, the wrapped exception carries only the localized resource text,
                // and the detail goes to the log alone.
                throw new BusinessLayerException(ModelTextBaseService.EventService_DeleteAll_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents);
            }
        }


        public void DeleteAllDeleted(int limit, int olderThanDays)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(TCEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays);

            // Zero is allowed for both arguments. A limit of 0 removes nothing, and 0 days makes
            // the cutoff the current time.
            if (limit < 0) { throw new ArgumentOutOfRangeException(nameof(limit)); }
            if (olderThanDays < 0) { throw new ArgumentOutOfRangeException(nameof(olderThanDays)); }

            try
            {
                this.InternalDeleteAllDeleted(limit, olderThanDays);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn(nameof(TCEventDeleteHandler) + "." + nameof(DeleteAllDeleted) + ": " + e.Message);
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(TCEventDeleteHandler)}.{nameof(DeleteAllDeleted)} failed.", ex);
                throw new BusinessLayerException(ModelTextBaseService.EventService_DeleteAll_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(TCEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays);
            }
        }


        private void InternalDelete(Guid eventId)
        {
            // Every worker takes the same lock before opening its context, which keeps bulk and
            // single deletions from running at the same time.
            lock (EventDbLockModel.Lock)
            {
                using (var db = _DBContextFactory.CreateDbContext())
                {
                    var e = db.TAB_EVENTS_TCEREIGNIS.Where(w => w.Id == eventId).FirstOrDefault();

                    // A missing row ends the call without saving anything.
                    if (e == null)
                    {
                        _Logger.LORVENIAError("Delete failed. EventTCEreignis with id: {0} doesn't exists", null, eventId.ToString());
                        return;
                    }

                    db.TAB_EVENTS_TCEREIGNIS.Remove(e);
                    _ = db.SaveChanges();
                }
            }
        }


        private void InternalDelete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            lock (EventDbLockModel.Lock)
            {
                using (var db = _DBContextFactory.CreateDbContext())
                {
                    var e = db.TAB_EVENTS_TCEREIGNIS.Where(w => w.Id == eventId).FirstOrDefault();

                    if (e == null)
                    {
                        _Logger.LORVENIAError("EventTCEreignis with id: {0} doesn't exists. DataHubUrl '{1}'", null, eventId.ToString(), dataHubUrl);
                        return;
                    }

                    // The deletion time is stored twice: as a local-offset DateTimeOffset, and in
                    // UTC for sorting and for the age filter in InternalDeleteAllDeleted.
                    e.IsDeleted = true;
                    e.DeletedTime = DateTimeOffset.Now;
                    e.SortDeletedTimeUtc = DateTime.UtcNow;
                    e.DataHubToken = dataHubToken;
                    e.DataHubUrl = dataHubUrl;
                    // This stamps the audit fields through the context extension before the save,
                    // so they are written in the same SaveChanges call.
                    db.UpdateLastChangeAndModifier(e);

                    _ = db.SaveChanges();
                }
            }
        }


        private void InternalDeleteAll(int? countKeepLatestEvents = null)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"TCEventDeleteHandler.DeleteAll ...");

                using (var db = _DBContextFactory.CreateDbContext())
                {
                    IQueryable<EventTCEreignisEntity> query = db.TAB_EVENTS_TCEREIGNIS;

                    if (countKeepLatestEvents.HasValue && countKeepLatestEvents.Value >= 0)
                    {
                        // The newest rows by SortEventTimeUtc come first and are skipped. With 10,
                        // the ten latest events survive and the rest are removed.
                        query = query.OrderByDescending(e => e.SortEventTimeUtc).Skip(countKeepLatestEvents.Value);
                    }

                    // RemoveRange enumerates the query, so the matching entities are loaded and
                    // marked before SaveChanges deletes them.
                    db.TAB_EVENTS_TCEREIGNIS.RemoveRange(query);
                    // SaveChanges returns the number of affected rows, which is logged as the
                    // deleted count.
                    var count = db.SaveChanges();
                    _Logger.LORVENIADebug($"TCEventDeleteHandler.DeleteAll: {count} Ereignisse gelöscht.");
                }
            }
        }


        /// <summary>
        /// Purges rows that were soft-deleted through the token overload, limited by age and by
        /// count.
        /// </summary>
        private void InternalDeleteAllDeleted(int limit, int olderThanDays)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"TCEventDeleteHandler.DeleteAllDeleted ...");

                using (var db = _DBContextFactory.CreateDbContext())
                {
                    // The cutoff is computed in UTC to match SortDeletedTimeUtc. For example,
                    // olderThanDays 30 at noon UTC gives noon UTC thirty days earlier, and rows
                    // deleted at or before that instant qualify.
                    var deleteDate = DateTime.UtcNow.AddDays(-olderThanDays);

                    // Only flagged rows qualify, and the oldest events by SortEventTimeUtc go
                    // first, so repeated calls with a small limit work through the backlog from
                    // oldest to newest.
                    var query = db.TAB_EVENTS_TCEREIGNIS
                        .Where(w => w.IsDeleted == true && w.SortDeletedTimeUtc <= deleteDate)
                        .OrderBy(o => o.SortEventTimeUtc).Take(limit);

                    db.TAB_EVENTS_TCEREIGNIS.RemoveRange(query);
                    var count = db.SaveChanges();
                    _Logger.LORVENIADebug($"TCEventDeleteHandler.DeleteAllDeleted: {count} Ereignisse gelöscht.");
                }
            }
        }
    }
}
