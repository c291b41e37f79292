/*
 * Removes booking events from the events database in three ways. A hard delete removes a single
 * row by id. A soft delete flags a row as deleted, stamps the deletion time and records a DataHub
 * token and URL. DeleteAll bulk-deletes everything except the newest N events, and
 * DeleteAllDeleted purges soft-deleted rows once a retention period has passed. Each public method
 * pairs with an Internal method that does the work under the lock shared with ZTEventAddHandler.
 * Each public method logs a DatabaseMigrationBusinessLayerException as a warning and swallows it,
 * and wraps any other exception in a BusinessLayerException.
 */
using System;
using System.Linq;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LogManager = log4net.LogManager;


namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
    public class ZTEventDeleteHandler: IZTEventDeleteHandler
    {
        private static readonly log4net.ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), global::LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
        
        #region Functions and Procedures in alphabetical order

        public ZTEventDeleteHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory)
        {
            _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
        }

        /// <summary>
        /// Hard delete. An unknown id is only logged inside InternalDelete, so the call still
        /// returns normally.
        /// </summary>
        public void Delete(Guid eventId)
        {
            _Logger.LORVENIATraceFormat(MessageTextBaseServices.Begin_FORMAT, nameof(ZTEventDeleteHandler), nameof(Delete), eventId);
            try
            {
                InternalDelete(eventId);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                // A migration-related failure is reduced to a warning and not rethrown, so the
                // caller cannot tell it apart from success.
                _Logger.LORVENIAWarn($"{nameof(ZTEventDeleteHandler)}.{nameof(Delete)}: {e.Message}");
            }
            catch (Exception e)
            {
                _Logger.LORVENIAError("ZTEventDeleteHandler.Delete failed.", e);
                throw new BusinessLayerException(e.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat(MessageTextBaseServices.End_FORMAT, nameof(ZTEventDeleteHandler), nameof(Delete), eventId);
            }
        }

        /// <summary>
        /// Soft delete. The row stays in the table marked as deleted until DeleteAllDeleted purges
        /// it.
        /// </summary>
        public void Delete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            _Logger.LORVENIATraceFormat(MessageTextBaseServices.Begin_FORMAT, nameof(ZTEventDeleteHandler), nameof(Delete), eventId, dataHubUrl);
            // Blank or whitespace-only values are rejected in the same way as null, and both
            // checks run before the try, so these exceptions are not wrapped.
            if (string.IsNullOrWhiteSpace(dataHubToken))
            {
                throw new ArgumentNullException(nameof(dataHubToken));
            }
            
            if (string.IsNullOrWhiteSpace(dataHubUrl))
            {
                throw new ArgumentNullException(nameof(dataHubUrl));
            }
            
            try
            {
                InternalDelete(eventId, dataHubToken, dataHubUrl);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn($"{nameof(ZTEventDeleteHandler)}.{nameof(Delete)}: {e.Message}");
            }
            catch (Exception e)
            {
                _Logger.LORVENIAError("ZTEventDeleteHandler.Delete failed.", e);
                throw new BusinessLayerException(e.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat(MessageTextBaseServices.End_FORMAT, nameof(ZTEventDeleteHandler), nameof(Delete), eventId, dataHubUrl);
            }
        }
        
        /// <summary>
        /// Löscht Ereignisse. Es werden aber nur die neuesten Ereignisse (countKeepLatestEvents) behalten, alle übrigen werden gelöscht.
        /// Wenn kein Limit gesetzt wird, dann werden alle gelöscht.
        /// </summary>
        /// <param name="countKeepLatestEvents">Wie viele Ereignisse sollen noch bestehen bleiben?</param>
        public void DeleteAll(int? countKeepLatestEvents = default)
        {
            _Logger.LORVENIATraceFormat(MessageTextBaseServices.Begin_FORMAT, nameof(ZTEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents );
            try
            {
                InternalDeleteAll(countKeepLatestEvents);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAll)}: {e.Message}");
            }
            catch (Exception e)
            {
                const string errorMessage = nameof(ZTEventDeleteHandler) + "." + nameof(DeleteAll) + " failed.";
                _Logger.LORVENIAError(errorMessage, e);
                // Unlike the single-event deletes, this rethrow carries a resource text for users,
                // so the exception details appear only in the log.
                string userMessage = ModelTextBaseService.EventService_DeleteAll_Failed;
                throw new BusinessLayerException(userMessage);
            }
            finally
            {
                _Logger.LORVENIATraceFormat(MessageTextBaseServices.End_FORMAT, nameof(ZTEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents);
            }
        }
        
        #endregion Functions and Procedures in alphabetical order

        #region Privates

        /// <summary>
        /// Das Löschen erfolgt permanent.
        /// Löscht älteste Ereignisse, die zum Löschen vorgesehen sind.
        /// </summary>
        /// <param name="limit">Wie viele Ereignisse sollen maximal gelöscht werden?</param>
        /// <param name="olderThanDays">Aus welchem Zeitabschnitt (älter als X Tage)?</param>
        public void DeleteAllDeleted(int limit, int olderThanDays)
        {
            _Logger.LORVENIATraceFormat(MessageTextBaseServices.Begin_FORMAT, nameof(ZTEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays );
            // Zero is allowed for both arguments. A limit of 0 deletes nothing, and olderThanDays
            // of 0 puts the cutoff at the current time.
            if (limit < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(limit));
            }
            
            if (olderThanDays < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(olderThanDays));
            }
            
            try
            {
                InternalDeleteAllDeleted(limit, olderThanDays);
            }
            catch (DatabaseMigrationBusinessLayerException e)
            {
                _Logger.LORVENIAWarn($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAllDeleted)}: {e.Message}");
            }
            catch (Exception e)
            {
                const string errorMessage = nameof(ZTEventDeleteHandler) + "." + nameof(DeleteAllDeleted) + " failed.";
                _Logger.LORVENIAError(errorMessage, e);
                string userMessage = ModelTextBaseService.EventService_DeleteAll_Failed;
                throw new BusinessLayerException(userMessage);
            }
            finally
            {
                _Logger.LORVENIATraceFormat(MessageTextBaseServices.End_FORMAT, nameof(ZTEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays);
            }
        }
        
        private void InternalDelete(Guid eventId)
        {
            lock (EventDbLockModel.Lock)
            {
                using DevicecontrollerEventsDBContext devicecontrollerEventsDbContext = _DBContextFactory.CreateDbContext();
                // Looks up at most one row by id. The lookup and the removal happen inside the
                // same lock and context.
                EventBuchungEntity eventEntity = devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.Where(w => w.Id == eventId).FirstOrDefault();

                if (eventEntity == null)
                {
                    // A missing row is logged as an error and skipped without throwing.
                    _Logger.LORVENIAError("Delete failed. EventBuchung with id: {0} doesn't exists", null, eventId.ToString());
                    return;          
                }
            
                devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.Remove(eventEntity);
                devicecontrollerEventsDbContext.SaveChanges();
            }
        }
        
        private void InternalDelete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            lock (EventDbLockModel.Lock)
            {
                using DevicecontrollerEventsDBContext devicecontrollerEventsDbContext = _DBContextFactory.CreateDbContext();
                EventBuchungEntity eventEntity = devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.Where(w => w.Id == eventId).FirstOrDefault();
                
                if (eventEntity == null)
                {
                    _Logger.LORVENIAError("EventBuchung with id: {0} doesn't exists. DataHubUrl '{1}'", null, eventId.ToString(), dataHubUrl);
                    return;          
                }

                // The row is kept and only flagged. DeletedTime holds the local time with its
                // offset, while SortDeletedTimeUtc holds UTC, and the purge in
                // InternalDeleteAllDeleted filters on the UTC value.
                eventEntity.IsDeleted = true;
                eventEntity.DeletedTime = DateTimeOffset.Now;
                eventEntity.SortDeletedTimeUtc = DateTime.UtcNow;
                eventEntity.DataHubToken = dataHubToken;
                eventEntity.DataHubUrl = dataHubUrl;
                
                // Called after the deletion fields are set and before SaveChanges, so the update
                // goes out in the same save.
                devicecontrollerEventsDbContext.UpdateLastChangeAndModifier(eventEntity);
                devicecontrollerEventsDbContext.SaveChanges();
            }
        }
        
        private void InternalDeleteAll(int? countKeepLatestEvents = default)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAll)} ...");
                
                using DevicecontrollerEventsDBContext devicecontrollerEventsDbContext = _DBContextFactory.CreateDbContext();
                // Starts from the whole table, so with no usable keep count every row is removed.
                IQueryable<EventBuchungEntity> eventEntitiesToDelete = devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG;

                // A null or negative keep count falls through to deleting everything. For example,
                // with 10 rows and a count of 3, rows are sorted newest first by SortEventTimeUtc,
                // the first 3 are skipped, and the other 7 are removed.
                if (countKeepLatestEvents != null && countKeepLatestEvents >= 0)
                {
                    eventEntitiesToDelete = eventEntitiesToDelete.OrderByDescending(e => e.SortEventTimeUtc).Skip((int) countKeepLatestEvents);
                }
                
                // RemoveRange runs the query to load the matching entities and marks them deleted.
                // SaveChanges then issues the deletes, and its return value is the number logged
                // below.
                devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.RemoveRange(eventEntitiesToDelete);
                int deleted = devicecontrollerEventsDbContext.SaveChanges();
            
                _Logger.LORVENIADebug($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAll)}: {{0}} Ereignisse gelöscht.", deleted.ToString());
            }
        }
        
        private void InternalDeleteAllDeleted(int limit, int olderThanDays)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAllDeleted)} ...");
                
                using DevicecontrollerEventsDBContext devicecontrollerEventsDbContext = _DBContextFactory.CreateDbContext();
                
                // The cutoff is in UTC to match SortDeletedTimeUtc. For example, olderThanDays =
                // 30 keeps rows soft-deleted within the last 30 days and selects those deleted on
                // or before that moment.
                var deleteDate = DateTime.UtcNow.AddDays(-olderThanDays);
                // Only soft-deleted rows past the cutoff qualify. They are ordered by event time,
                // oldest first, not by deletion time, and at most limit rows are taken per call,
                // so a large backlog is purged over several calls.
                IQueryable<EventBuchungEntity> eventEntitiesToDelete = devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.Where(w => w.IsDeleted == true && w.SortDeletedTimeUtc <= deleteDate).OrderBy(o => o.SortEventTimeUtc).Take(limit);
            
                devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.RemoveRange(eventEntitiesToDelete);
                int deleted = devicecontrollerEventsDbContext.SaveChanges();
            
                _Logger.LORVENIADebug($"{nameof(ZTEventDeleteHandler)}.{nameof(DeleteAllDeleted)}: {{0}} Ereignisse gelöscht.", deleted.ToString());
            }
        }

        
        /// <summary>
        /// The only dependency. A new context is created from it for every operation and disposed
        /// when that operation finishes.
        /// </summary>
        private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;

        #endregion Privates
    }
}
