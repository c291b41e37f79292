/*
 * Migrates a ZT configuration SQLite database addressed by an explicit file path, and resets it by
 * deleting and recreating it. DataBaseMigrate builds a connection string from the path, opens a
 * short-lived context through the shared ConfigureSqliteOptions and lets the context migrate
 * itself. FactoryReset deletes the database file under the configured data directory and then
 * calls DataBaseMigrate to rebuild it. Unlike the DB context factory, this service takes no
 * injected configuration.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.DBContext.Base;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZeiterfassungscontrollerDBContextHelperService : IZeiterfassungscontrollerDBContextHelperService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Base.Service.Globals.GlobalConst.LoggerNameService);

        public void DataBaseMigrate(string databaseFilePath)
        {
            if (string.IsNullOrWhiteSpace(databaseFilePath))
            {
                throw new ArgumentNullException(nameof(databaseFilePath));
            }

            _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", databaseFilePath);

            // Example: the path /data/zt.db gives "Data Source=/data/zt.db;Pooling=<flag>;", with
            // the pooling flag taken from ZTModelConfiguration.
            var dbConnString = $"Data Source={databaseFilePath};Pooling={ZTModelConfiguration.IsEnabledDbConnectionPooling};";
            using (var db = Create(dbConnString))
            {
                db.DataBaseMigrate();
            }

            _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", databaseFilePath);
        }

        private ZeiterfassungscontrollerDBContext Create(string connString)
        {
            var opt = new DbContextOptionsBuilder<ZeiterfassungscontrollerDBContext>();
            DBContextFactoryBase.ConfigureSqliteOptions(opt, connString);
            return new ZeiterfassungscontrollerDBContext(opt.Options);
        }

        public bool FactoryReset(IModelConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            try
            {
                // The file sits directly under DataDirPath and uses KonfigurationDatabaseName, the
                // same name the design-time factory uses as its Data Source.
                var databaseFile = System.IO.Path.Combine(configuration.DataDirPath, ZTModelConfiguration.KonfigurationDatabaseName);

                if (System.IO.File.Exists(databaseFile))
                {
                    System.IO.File.Delete(databaseFile);
                }

                // This runs even when no file existed, so a reset also creates a missing database.
                // Any exception from the delete or the migration is logged and turned into false;
                // only a null configuration escapes as an exception.
                DataBaseMigrate(databaseFile);

                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError($"Error while factory reset {ZTModelConfiguration.KonfigurationDatabaseName}", ex);
                return false;
            }
        }
    }
}
