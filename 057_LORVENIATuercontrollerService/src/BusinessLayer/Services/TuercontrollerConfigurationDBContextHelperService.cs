/*
 * Migrates or recreates a Tuercontroller configuration database file given by its path, without
 * needing a configured factory. DataBaseMigrate turns the path into a SQLite connection string,
 * opens a short-lived context and migrates it. FactoryReset deletes the existing file and then
 * calls DataBaseMigrate to build it again. The logger is static and shared by all instances.
 */
using System;
using System.IO;
using System.Reflection;
using RENBETIX.Extensions.ZK.Abstracts;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.DBContext.Base;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using log4net;
using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

public class TuercontrollerConfigurationDBContextHelperService : ITuercontrollerConfigurationDBContextHelperService
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    public void DataBaseMigrate(string databaseFilePath)
    {
        if (string.IsNullOrWhiteSpace(databaseFilePath))
            throw new ArgumentNullException(nameof(databaseFilePath));

        _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", databaseFilePath);

        // The format matches the factory's design-time string plus a trailing semicolon; for
        // example, the path data/tc.db with pooling enabled gives Data
        // Source=data/tc.db;Pooling=True;
        var connString = $"Data Source={databaseFilePath};Pooling={TCModelConfiguration.IsEnabledDbConnectionPooling};";

        using (var context = Create(connString))
        {
            context.DataBaseMigrate();
        }

        _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", databaseFilePath);
    }

    private TuercontrollerConfigurationDBContext Create(string connString)
    {
        var optionsBuilder = new DbContextOptionsBuilder<TuercontrollerConfigurationDBContext>();

        DBContextFactoryBase.ConfigureSqliteOptions(optionsBuilder, connString);

        return new TuercontrollerConfigurationDBContext(optionsBuilder.Options);
    }

    public bool FactoryReset(IModelConfiguration configuration)
    {
        try
        {
            // Path.Combine returns the name alone when the name is an absolute path, so
            // DataDirPath is ignored in that case.
            var dbFp = Path.Combine(configuration.DataDirPath, configuration.TC.KonfigurationDatabaseName);

            if (File.Exists(dbFp))
                File.Delete(dbFp);

            // Because the file was deleted first, migration builds the schema on a new, empty file
            // instead of updating the old one.
            DataBaseMigrate(dbFp);

            return true;
        }
        catch (Exception ex)
        {
            // Any failure during delete or migration is logged and reported as false instead of
            // being thrown; by that point the old file may already be gone.
            _logger.LORVENIAError("Error while factory reset " + configuration.TC.KonfigurationDatabaseName, ex);

            return false;
        }
    }
}
