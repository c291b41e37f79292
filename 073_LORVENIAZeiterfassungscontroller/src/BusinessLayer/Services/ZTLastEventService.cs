/*
 * Keeps the latest booking event for each identity token. AddOrEdit writes to TAB_LASTEVENTS in
 * the configuration database through Entity Framework and keeps only the newest timestamp per
 * token and token type. GetAll opens the events database, attaches the configuration database and
 * merges the latest bookings from TAB_EVENTS_BUCHUNG with TAB_LASTEVENTS in a single SQL query.
 * DeleteAll empties TAB_LASTEVENTS over a raw connection. AutoMapper converts between
 * ZTLastEventModel and DBLastEventModel.
 */
using AutoMapper;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZTLastEventService : IZTLastEventService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        private readonly IMapper _Mapper;
        /// <summary>
        /// Context factory for the configuration database that holds TAB_LASTEVENTS.
        /// </summary>
        private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;
        /// <summary>
        /// Context factory for the events database that holds TAB_EVENTS_BUCHUNG; GetAll uses it as
        /// the main database.
        /// </summary>
        private readonly IDevicecontrollerEventsDBContextFactory _DBEventsContextFactory;
        /// <summary>
        /// Supplies the configuration database file path that GetAll attaches.
        /// </summary>
        private readonly IModelConfiguration _ModelConfiguration;

        public ZTLastEventService(
            IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory,
            IDevicecontrollerEventsDBContextFactory dbEventsContextFactroy,
            IMapper mapper, 
            IModelConfiguration modelConfiguration)
        {
            _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _DBEventsContextFactory = dbEventsContextFactroy ?? throw new ArgumentNullException(nameof(dbEventsContextFactroy));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
        }

        public ZTLastEventModel AddOrEdit(ZTLastEventModel lastEventModel)
        {
            if (lastEventModel == null)
            {
                throw new ArgumentNullException(nameof(lastEventModel));
            }
            // The token is the lookup key, so a blank token is rejected before any database
            // access.
            if (string.IsNullOrWhiteSpace(lastEventModel.IdentityToken))
            {
                throw new ArgumentNullException(nameof(lastEventModel.IdentityToken));
            }

            using (var dbZTConfigCtx = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                // A row matches only on both token and token type, with the enum compared as int.
                // The same token under another type is a separate row.
                var dbModel = dbZTConfigCtx.TAB_LASTEVENTS.FirstOrDefault(e => e.IdentityToken == lastEventModel.IdentityToken && e.IdentityTokenType == (int)lastEventModel.IdentityTokenType);
                var operation = string.Empty;
                if (dbModel == null)
                {
                    // The new Id is written onto the caller's model before mapping, so the
                    // caller's object also carries it.
                    lastEventModel.Id = Guid.NewGuid();
                    dbModel = _Mapper.Map<DBLastEventModel>(lastEventModel);
                    dbZTConfigCtx.TAB_LASTEVENTS.Add(dbModel);
                    operation = "added";
                }
                else if (dbModel.Zeitstempel.CompareTo(lastEventModel.Zeitstempel) < 0)
                {
                    // Id, token and token type stay as stored; only the event fields are replaced.
                    dbModel.Zeitstempel = lastEventModel.Zeitstempel;
                    dbModel.BuchungTyp = (int)lastEventModel.BuchungTyp;
                    dbModel.Comment = lastEventModel.Comment;
                    dbModel.BuchungaktionName = lastEventModel.BuchungaktionName;
                    dbZTConfigCtx.TAB_LASTEVENTS.Update(dbModel);
                    operation = "updated";
                }
                else
                {
                    _logger.LORVENIADebug($"ZTLastEventService.AddOrEdit LastEvent IdentityToken '{lastEventModel.IdentityToken}' " +
                                        $"IdentityType '{lastEventModel.IdentityTokenType.ToString()}' " +
                                        $"Database-Zeitstempel '{dbModel.Zeitstempel.ToString()}' Zeitstempel '{lastEventModel.Zeitstempel.ToString()}' BuchungTyp '{lastEventModel.BuchungTyp.ToString()}' LastEvent nicht gespeichert. " +
                                        $"\r\n                                        Es ist bereits eine spätere Buchung vorhanden.");
                    // Null tells the caller that nothing was stored.
                    return null;
                }
                // Runs for both added and updated rows before SaveChanges writes them.
                dbZTConfigCtx.UpdateLastChangeAndModifier(dbModel);
                dbZTConfigCtx.SaveChanges();

                _logger.LORVENIADebug($"ZTLastEventService.AddOrEdit LastEvent {operation}. IdentityToken '{lastEventModel.IdentityToken}' IdentityType '{lastEventModel.IdentityTokenType.ToString()}' Zeitstempel: '{lastEventModel.Zeitstempel.ToString()}' BuchungTyp '{lastEventModel.BuchungTyp.ToString()}'");
                // Maps back from the stored row, so the result reflects what was saved.
                return _Mapper.Map<ZTLastEventModel>(dbModel);
            }
        }

        public List<ZTLastEventModel> GetAll()
        {
            using (var ctx = _DBEventsContextFactory.CreateDbContext())
            {
                // The context's own connection is cast to SqliteConnection, which needs the events
                // context to use SQLite. A cast failure throws InvalidCastException.
                using (SqliteConnection connection = (SqliteConnection)ctx.Database.GetDbConnection())
                {
                    connection.Open();
                    try
                    {
                        return GetAllLastEvents(connection);
                    }
                    finally
                    {
                        // Closed in finally, so the connection is released even if the query
                        // throws.
                        connection.Close();
                    }
                }
            }
        }

        private List<ZTLastEventModel> GetAllLastEvents(SqliteConnection connection)
        {
            const string tabEventsBuchungName = "TAB_EVENTS_BUCHUNG";
            var resultList = new List<ZTLastEventModel>();
            // The first inner SELECT takes each PersonToken's latest booking and labels it token
            // type 1. The second takes the latest TAB_LASTEVENTS row per token and type. UNION
            // merges them, and the outer GROUP BY keeps the overall maximum. In SQLite, bare
            // columns next to MAX come from the row holding the maximum. For example, a 09:00
            // booking and a 10:00 last event for the same type-1 token give one row at 10:00 with
            // that event's type and action name.
            var sql = $"ATTACH DATABASE @configDatabasePath AS dbZTConfig; " +
                        $" SELECT joined.IdentityToken, joined.IdentityTokenType, joined.ZTEventType, MAX(joined.EventTime) AS EventTime, joined.BuchungaktionName " +
                        $" FROM (" +
                        $"       SELECT PersonToken AS IdentityToken, 1 AS IdentityTokenType, BuchungType AS ZTEventType, MAX(EventTime) AS EventTime, ID, BuchungaktionName " +
                        $"            FROM main.{tabEventsBuchungName} " +
                        $"            WHERE PersonToken IS NOT NULL " +
                        $"            GROUP BY PersonToken" +
                        $"       UNION" +
                        $"       SELECT IdentityToken, IdentityTokenType, BuchungTyp AS ZTEventType, MAX(Zeitstempel) AS EventTime, ID, BuchungaktionName " +
                        $"            FROM dbZTConfig.TAB_LASTEVENTS " +
                        $"            WHERE IdentityToken IS NOT NULL " +
                        $"            GROUP BY IdentityToken, IdentityTokenType" +
                        $"      ) joined" +
                        $" GROUP BY joined.IdentityToken, joined.IdentityTokenType";

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // The attach path is bound as a parameter. A null path is bound as an empty
                // string.
                cmd.Parameters.AddWithValue("@configDatabasePath", _ModelConfiguration.ZT.KonfigurationDatabaseFilePath ?? string.Empty);

                using (var reader = cmd.ExecuteReader())
                {
                    // With no rows the result is an empty list.
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each row is converted on its own: a row that fails, for example
                            // because of a NULL in a non-null column, is logged and skipped, and
                            // the other rows are still returned.
                            try
                            {
                                ZTLastEventModel model = new ZTLastEventModel()
                                {
                                    IdentityToken = reader.GetString(0),
                                    IdentityTokenType = (IdentityTypeEnum)reader.GetInt32(1),
                                    BuchungTyp = (BuchungsTypeEnum)reader.GetInt32(2),
                                    Zeitstempel = reader.GetDateTimeOffset(3),
                                    BuchungaktionName = reader.IsDBNull(4) ? null : reader.GetString(4),
                                };

                                resultList.Add(model);
                            }
                            catch (Exception ex)
                            {
                                _logger.LORVENIAFatal("ZTLastEventService GetAllLastEvents", ex);
                            }
                        }
                    }
                }
            }
            _logger.LORVENIADebug("ZTLastEventService GetAllLastEvents finished. Count={0}", resultList.Count.ToString());
            return resultList;
        }

        public void DeleteAll()
        {
            _logger.LORVENIADebug("ZTLastEventService DeleteAll ...");

            using (var ctx = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                // Opens a separate connection built from the context's connection string rather
                // than the context's connection object. It is then opened and disposed
                // independently of the context.
                using (SqliteConnection connection = new SqliteConnection(ctx.Database.GetDbConnection().ConnectionString))
                {
                    try
                    {
                        connection.Open();

                        using (var command = connection.CreateCommand())
                        {
                            // Has no WHERE clause, so every row in TAB_LASTEVENTS is removed.
                            command.CommandText = $"DELETE FROM TAB_LASTEVENTS";
                            var deleted = command.ExecuteNonQuery();
                            _logger.LORVENIATraceFormat("ZTLastEventService {0} row(s) in TAB_EVENTS deleted.", deleted.ToString());
                        }
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
            _logger.LORVENIADebug("ZTLastEventService DeleteAll finished");
        }
    }
}
