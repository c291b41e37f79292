/*
 * Deletes enroll-finger event rows from the events database, either by physically removing them or
 * by marking one as deleted along with a data hub token and URL. Each public method logs entry and
 * exit, checks its arguments and then calls a matching private Internal method. A
 * DatabaseMigrationBusinessLayerException is logged as a warning and swallowed, while any other
 * exception is logged and rethrown as a BusinessLayerException. Every Internal method holds the
 * static EventDbLockModel.Lock and creates its own DbContext from the injected factory, so calls
 * from this class run one at a time. Rows marked deleted are purged later by DeleteAllDeleted.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
    public class EnrollFingerEventDeleteHandler : IEnrollFingerEventDeleteHandler
    {
        /// <summary>
        /// A null factory fails at construction, so the Internal methods can use the factory
        /// without a null check.
        /// </summary>
        public EnrollFingerEventDeleteHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory)
        {
            _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
        }

        /// <summary>
        /// Removes the row outright. An unknown id only logs an error and returns, so the caller
        /// sees no exception.
        /// </summary>
        public void Delete(Guid eventId)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventDeleteHandler), nameof(Delete), eventId);
            try
            {
                InternalDelete(eventId);
            }
            catch (DatabaseMigrationBusinessLayerException hex)
            {
                _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(Delete)}: {hex.Message}");
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(Delete)} failed.", ex);
                // The new exception carries the original one as text from ToString, including its
                // stack trace, rather than as an inner exception.
                throw new BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventDeleteHandler), nameof(Delete), eventId);
            }
        }

        /// <summary>
        /// Marks the row deleted instead of removing it. The argument checks come before the try,
        /// so their ArgumentNullException reaches the caller as is and is not wrapped.
        /// </summary>
        public void Delete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            // The token is masked as "***" in this and every later log call, while the URL is
            // logged in clear.
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventDeleteHandler), nameof(Delete), eventId, "***", dataHubUrl);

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
            catch (DatabaseMigrationBusinessLayerException hex)
            {
                _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(Delete)}: {hex.Message}");
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(Delete)} failed.", ex);
                throw new BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventDeleteHandler), nameof(Delete), eventId, "***", dataHubUrl);
            }
        }

        /// <summary>
        /// countKeepLatestEvents set to null or to a negative value deletes every row. A value such
        /// as 10 keeps the 10 rows with the newest SortEventTimeUtc and deletes the rest.
        /// </summary>
        public void DeleteAll(int? countKeepLatestEvents = null)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents);

            try
            {
                InternalDeleteAll(countKeepLatestEvents);
            }
            catch (DatabaseMigrationBusinessLayerException hex)
            {
                _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAll)}: {hex.Message}");
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAll)} failed.", ex);
                // Unlike Delete, the caller gets a fixed resource text here and not the details of
                // the failure.
                throw new BusinessLayerException(ModelTextBaseService.EventService_DeleteAll_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventDeleteHandler), nameof(DeleteAll), countKeepLatestEvents);
            }
        }

        /// <summary>
        /// Both checks run before the try, so ArgumentOutOfRangeException is not wrapped. A limit
        /// of 0 passes the check but deletes nothing, because Take(0) selects no rows.
        /// </summary>
        public void DeleteAllDeleted(int limit, int olderThanDays)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays);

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
            catch (DatabaseMigrationBusinessLayerException hex)
            {
                _Logger.LORVENIAWarn($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAllDeleted)}: {hex.Message}");
            }
            catch (Exception ex)
            {
                _Logger.LORVENIAError($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAllDeleted)} failed.", ex);
                throw new BusinessLayerException(ModelTextBaseService.EventService_DeleteAll_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventDeleteHandler), nameof(DeleteAllDeleted), limit, olderThanDays);
            }
        }

        private void InternalDelete(Guid eventId)
        {
            lock (EventDbLockModel.Lock)
            {
                using var dbContext = _DBContextFactory.CreateDbContext();
                    
                EventEnrollFingerEntity entity = dbContext.TAB_EVENTS_ENROLLFINGER.Where(w => w.Id == eventId).FirstOrDefault();
                if (entity == null)
                {
                    _Logger.LORVENIAError($"Delete failed. EventEnrollFinger with id: {{0}} doesn't exists", null, eventId.ToString());
                    return;
                }

                // Remove followed by SaveChanges deletes the row physically, leaving nothing for
                // DeleteAllDeleted to purge.
                dbContext.TAB_EVENTS_ENROLLFINGER.Remove(entity);
                dbContext.SaveChanges();
            }
        }

        private void InternalDelete(Guid eventId, string dataHubToken, string dataHubUrl)
        {
            lock (EventDbLockModel.Lock)
            {
                using var dbContext = _DBContextFactory.CreateDbContext();

                EventEnrollFingerEntity entity = dbContext.TAB_EVENTS_ENROLLFINGER.Where(w => w.Id == eventId).FirstOrDefault();
                if (entity == null)
                {
                    _Logger.LORVENIAError($"EventEnrollFinger with id: {{0}} doesn't exists. DataHubToken '{{1}}' DataHubUrl '{{2}}'", null, eventId.ToString(), "***", dataHubUrl);
                    return;
                }

                // SortDeletedTimeUtc is stored in UTC because InternalDeleteAllDeleted compares it
                // with a UtcNow cutoff. DeletedTime keeps the local offset.
                entity.IsDeleted = true;
                entity.DeletedTime = DateTimeOffset.Now;
                entity.SortDeletedTimeUtc = DateTime.UtcNow;
                // The token and URL are saved on the row itself, so they stay with the record
                // until it is purged.
                entity.DataHubToken = dataHubToken;
                entity.DataHubUrl = dataHubUrl;

                dbContext.UpdateLastChangeAndModifier(entity);

                dbContext.SaveChanges();
            }
        }

        private void InternalDeleteAll(int? countKeepLatestEvents = null)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAll)} ...");

                using var dbContext = _DBContextFactory.CreateDbContext();

                // The query starts as the whole table, so without the filter below every row is
                // removed.
                IQueryable<EventEnrollFingerEntity> queryable = dbContext.TAB_EVENTS_ENROLLFINGER;

                if (countKeepLatestEvents != null && countKeepLatestEvents >= 0)
                {
                    // Sorting newest first and skipping N leaves only the older rows in the query.
                    // For example, with 25 rows and N = 10, the 15 oldest are deleted.
                    queryable = queryable
                        .OrderByDescending(e => e.SortEventTimeUtc)
                        .Skip(countKeepLatestEvents.Value);
                }

                // RemoveRange runs the query and tracks the loaded entities for deletion. The
                // actual DELETE statements are sent by SaveChanges.
                dbContext.TAB_EVENTS_ENROLLFINGER.RemoveRange(queryable);

                // SaveChanges returns the number of rows affected, which is logged as the delete
                // count.
                int countDeletedEntities = dbContext.SaveChanges();
                _Logger.LORVENIADebug($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAll)}: {{0}} Ereignisse gelöscht.", countDeletedEntities.ToString());

            }
        }

        private void InternalDeleteAllDeleted(int limit, int olderThanDays)
        {
            lock (EventDbLockModel.Lock)
            {
                _Logger.LORVENIADebug($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAllDeleted)} ...");

                using var dbContext = _DBContextFactory.CreateDbContext();

                // With olderThanDays = 30 the cutoff is now minus 30 days in UTC. With 0 the
                // cutoff is now, so every row already marked deleted qualifies.
                DateTime deleteDate = DateTime.UtcNow.AddDays(-olderThanDays);

                // Only rows already marked deleted whose deletion time is on or before the cutoff
                // qualify. They are taken oldest first by event time, at most limit per call; a
                // limit of 100 purges no more than 100 rows, even when more qualify.
                IQueryable<EventEnrollFingerEntity> queryable = dbContext.TAB_EVENTS_ENROLLFINGER
                    .Where(w => w.IsDeleted == true && w.SortDeletedTimeUtc <= deleteDate)
                    .OrderBy(o => o.SortEventTimeUtc)
                    .Take(limit);

                dbContext.TAB_EVENTS_ENROLLFINGER.RemoveRange(queryable);

                int countDeletedEntities = dbContext.SaveChanges();
                _Logger.LORVENIADebug($"{nameof(EnrollFingerEventDeleteHandler)}.{nameof(DeleteAllDeleted)}: {{0}} Ereignisse gelöscht.", countDeletedEntities.ToString());

            }
        }

        /// <summary>
        /// Each Internal method creates and disposes its own context from this factory, so no
        /// tracked state is shared between calls.
        /// </summary>
        private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;
        /// <summary>
        /// The logger is static and uses the entry assembly's repository, so it is shared by all
        /// instances of this handler.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    }
}
