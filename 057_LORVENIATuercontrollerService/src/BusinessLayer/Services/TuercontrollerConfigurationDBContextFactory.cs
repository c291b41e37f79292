/*
 * Builds SQLite-backed TuercontrollerConfigurationDBContext instances for the Tuercontroller
 * configuration database, both for Entity Framework design-time tooling and for the running
 * service. Every public entry point passes a connection string to the private Create, which calls
 * the base class's ConfigureSqliteOptions and wraps the resulting options in a new context. The
 * design-time path gets its configuration from the Unity container, while the runtime paths use
 * the configuration given to the second constructor.
 */
using System;
using RENBETIX.Extensions.ZK.Abstracts;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.DBContext.Base;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using log4net;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Unity;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

public class TuercontrollerConfigurationDBContextFactory : DBContextFactoryBase, ITuercontrollerConfigurationDBContextFactory, IDesignTimeDbContextFactory<TuercontrollerConfigurationDBContext>
{
    public TuercontrollerConfigurationDBContextFactory()
    {
        // Diese public paramterlose constructor wird von EntityFramework benötigt
    }

    /// <summary>
    /// Runtime constructor: CreateDbContext() and DataBaseMigrate() rely on the configuration
    /// passed to the base here, since both throw when its connection string is missing.
    /// </summary>
    public TuercontrollerConfigurationDBContextFactory(IModelConfiguration configuration) : base(configuration)
    {
    }
    public TuercontrollerConfigurationDBContext CreateDbContext(string[] args)
    {
        var configuration = UnityConfigBaseService.GetConfiguredContainer().Resolve<IModelConfiguration>();
        // This string is built from the database name rather than the configured connection
        // string, so the name itself becomes the SQLite data source; the Pooling flag comes from a
        // static setting.
        var connString = $"Data Source={configuration.TC.KonfigurationDatabaseName};Pooling={TCModelConfiguration.IsEnabledDbConnectionPooling}";
        return Create(connString);
    }


    public TuercontrollerConfigurationDBContext CreateDbContext()
    {
        // A null configuration and a blank connection string both lead to the same
        // ArgumentNullException.
        if (string.IsNullOrWhiteSpace(_Configuration?.TC.KonfigurationDatabaseConnectionString))
            throw new ArgumentNullException(nameof(_Configuration));
        return Create(_Configuration.TC.KonfigurationDatabaseConnectionString);
    }

    public void DataBaseMigrate()
    {
        if (string.IsNullOrWhiteSpace(_Configuration?.TC.KonfigurationDatabaseConnectionString))
            throw new ArgumentNullException(nameof(_Configuration));

        _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", _Configuration.TC.KonfigurationDatabaseName);

        CheckAndCreateDatabaseDir(_Configuration.DataDirPath);

        // The using block disposes the context as soon as migration returns, including when it
        // throws.
        using (var context = Create(_Configuration.TC.KonfigurationDatabaseConnectionString))
        {
            context.DataBaseMigrate();
        }

        _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", _Configuration.TC.KonfigurationDatabaseName);
    }

    private TuercontrollerConfigurationDBContext Create(string connString)
    {
        var optionsBuilder = new DbContextOptionsBuilder<TuercontrollerConfigurationDBContext>();

        ConfigureSqliteOptions(optionsBuilder, connString);

        return new TuercontrollerConfigurationDBContext(optionsBuilder.Options);
    }
}
