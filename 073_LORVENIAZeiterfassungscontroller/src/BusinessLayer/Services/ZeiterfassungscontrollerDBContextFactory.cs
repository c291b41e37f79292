/*
 * Builds SQLite-backed ZeiterfassungscontrollerDBContext instances at run time from the injected
 * model configuration, and at design time for EF Core tooling through IDesignTimeDbContextFactory.
 * Every context is made by the private Create, which passes a connection string to the shared
 * ConfigureSqliteOptions and wraps the resulting options in a new context. The run-time paths read
 * the connection string from the ZT section of _Configuration and stop when it is absent or blank.
 */
using LORVENIA.Base.Service.DBContext.Base;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZeiterfassungscontrollerDBContextFactory : DBContextFactoryBase, IZeiterfassungscontrollerDBContextFactory, IDesignTimeDbContextFactory<ZeiterfassungscontrollerDBContext>
    {
        /// <summary>
        /// This parameterless constructor lets EF Core design-time tooling create the factory; that
        /// route uses CreateDbContext(string[]) and does not rely on _Configuration.
        /// </summary>
        public ZeiterfassungscontrollerDBContextFactory()
        { }

        public ZeiterfassungscontrollerDBContextFactory(IModelConfiguration configuration) : base(configuration)
        { }

        /// <summary>
        /// The caller owns the returned context and must dispose it.
        /// </summary>
        public ZeiterfassungscontrollerDBContext CreateDbContext()
        {
            if (string.IsNullOrWhiteSpace(_Configuration?.ZT.KonfigurationDatabaseConnectionString))
            {
                throw new ArgumentNullException(nameof(_Configuration));
            }

            return Create(_Configuration.ZT.KonfigurationDatabaseConnectionString);
        }

        public ZeiterfassungscontrollerDBContext CreateDbContext(string[] args)
        {
            var configuration = Unity.UnityContainerExtensions.Resolve<IModelConfiguration>(Base.Service.Configuration.UnityConfigBaseService.GetConfiguredContainer());
            // The bare database file name is the Data Source, so SQLite resolves it against the
            // process's current directory; the pooling flag is the same static setting the helper
            // service uses.
            var connString = $"Data Source={ZTModelConfiguration.KonfigurationDatabaseName};Pooling={ZTModelConfiguration.IsEnabledDbConnectionPooling};";
            return Create(connString);
        }

        public void DataBaseMigrate()
        {
            if (string.IsNullOrWhiteSpace(_Configuration?.ZT.KonfigurationDatabaseConnectionString))
            {
                throw new ArgumentNullException(nameof(_Configuration));
            }

            // Runs before Create so the data directory is dealt with before SQLite opens the file
            // inside it.
            CheckAndCreateDatabaseDir(_Configuration.DataDirPath);

            using (var db = Create(_Configuration.ZT.KonfigurationDatabaseConnectionString))
            {
                db.DataBaseMigrate();
            }            
        }

        private ZeiterfassungscontrollerDBContext Create(string connString)
        {
            var opt = new DbContextOptionsBuilder<ZeiterfassungscontrollerDBContext>();
            ConfigureSqliteOptions(opt, connString);
            return new ZeiterfassungscontrollerDBContext(opt.Options);
        }
    }
}
