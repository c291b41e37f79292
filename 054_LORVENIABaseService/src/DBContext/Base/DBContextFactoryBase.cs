#region

using LORVENIA.Base.Service.DBContext.Interceptors;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using log4net;
using System;
using System.IO;

#endregion

namespace LORVENIA.Base.Service.DBContext.Base;

public abstract class DBContextFactoryBase
{
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// A single interceptor instance, shared by every options builder this class configures.
    /// </summary>
    private static readonly SqlitePragmaInterceptor _SqlitePragmaInterceptor = new();

    protected readonly IModelConfiguration? _Configuration;

    public DBContextFactoryBase()
    {

    }

    public DBContextFactoryBase(IModelConfiguration configuration)
    {
        _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    /// <summary>
    /// Throws on a blank path, but an error while checking or creating the directory is only
    /// logged, so the caller continues as though the directory exists.
    /// </summary>
    protected void CheckAndCreateDatabaseDir(string? databaseDir)
    {
        if(string.IsNullOrWhiteSpace(databaseDir))
        {
            throw new ArgumentNullException(nameof(databaseDir));
        }

        try
        {
            if(Directory.Exists(databaseDir))
            {
                return;
            }

            Directory.CreateDirectory(databaseDir);
        }
        catch(Exception e)
        {
            _logger.LORVENIAError("CheckAndCreateDatabaseDir failed", e);
        }
    }

    public static void ConfigureSqliteOptions<T>(DbContextOptionsBuilder<T> optionsBuilder, string connString) where T : DbContext
    {
        if(optionsBuilder == null)
        {
            throw new ArgumentNullException(nameof(optionsBuilder));
        }

        if(string.IsNullOrWhiteSpace(connString))
        {
            throw new ArgumentNullException(nameof(connString));
        }

        // The interceptor is added to these options after SQLite is selected, so each context
        // built from them runs through it.
        optionsBuilder.UseSqlite(connString);

        optionsBuilder.AddInterceptors(_SqlitePragmaInterceptor);
    }
}
