/*
 * Writes an RSA key model into the configuration database found in a given directory. It builds a
 * SQLite context for that file with the same option setup as the context factory, opens the
 * context's connection directly and runs one parameterized UPDATE on TAB_VERSCHLUESSELUNG_RSA. The
 * UPDATE has no WHERE clause, so every row in the table receives the same values. When no row
 * changes, the method logs an error instead of throwing.
 */
using System;
using System.IO;

using AutoMapper;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using System.Data;
using log4net;
using System.Reflection;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Service class for additional DevicecontrollerConfigurationDBContext functions
    /// </summary>
    public class DevicecontrollerConfigurationDBContextHelperService :
        IDevicecontrollerConfigurationDBContextHelperService
    {

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #region Private Funktions

        /// <summary>
        /// Create a <see cref="DevicecontrollerConfigurationDBContext"/> for a specific database file
        /// </summary>
        /// <param name="databaseFilePath">Full path of database file</param>
        /// <returns></returns>
        private DevicecontrollerConfigurationDBContext CreateDbContext(string databaseFilePath)
        {
            // Rejects a blank path before any connection string is built.
            if (string.IsNullOrWhiteSpace(databaseFilePath))
                throw new ArgumentNullException(nameof(databaseFilePath));
            
            // The pooling setting comes from the shared model configuration, the same source the
            // factory uses.
            return Create($"Data Source={databaseFilePath};Pooling={ModelConfiguration.IsEnabledDbConnectionPooling};");
        }

        /// <summary>
        /// Creates <see cref="DevicecontrollerConfigurationDBContext"/> for the specified connection string.
        /// </summary>
        /// <param name="connString"></param>
        /// <returns></returns>
        private DevicecontrollerConfigurationDBContext Create(string connString)
        {
            var optionsBuilder = new DbContextOptionsBuilder<DevicecontrollerConfigurationDBContext>();
            // Uses the factory base's SQLite setup so this context is configured like those the
            // factory creates.
            DBContextFactoryBase.ConfigureSqliteOptions(optionsBuilder, connString);

            return new DevicecontrollerConfigurationDBContext(optionsBuilder.Options);
        }
        #endregion

        /// <summary>
        /// Both arguments are checked before the file path is built; a missing directory or
        /// database file surfaces as an exception from Open or from the command.
        /// </summary>
        public void MigrateVerschluesselungRsa(string databaseDirectoryPath, KeyRsaModel keyRsaModel)
        {
            if(string.IsNullOrWhiteSpace(databaseDirectoryPath))
                throw new ArgumentNullException(nameof(databaseDirectoryPath));

            if(keyRsaModel == null)
                throw new ArgumentNullException(nameof(keyRsaModel));

            var databaseFilePath = Path.Combine(databaseDirectoryPath, ModelConfiguration.LORVENIAConfigDatabaseName);
            // The using declarations dispose the connection first and then the context, in reverse
            // order of declaration.
            using var context = CreateDbContext(databaseFilePath);
            using var connection = (SqliteConnection)context.Database.GetDbConnection();
            // The connection is opened here by hand, so the finally block closes it even when the
            // command throws.
            connection.Open();

            try
            {
                using(var command = connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Without a WHERE clause this updates every row; on an empty table it updates
                    // none, which is logged below.
                    command.CommandText = "UPDATE TAB_VERSCHLUESSELUNG_RSA SET RsaKey = @RsaKey, IsRsaKeyUsed = @IsRsaKeyUsed, S_LASTCHANGE = @lastChange, S_LASTMODIFIER = @lastModifier";
                    // A null key is passed as DBNull.Value, so the column is set to SQL NULL.
                    command.Parameters.AddWithValue("@RsaKey", keyRsaModel.RsaKey != null ? keyRsaModel.RsaKey : DBNull.Value);
                    command.Parameters.AddWithValue("@IsRsaKeyUsed", keyRsaModel.IsRsaKeyUsed);
                    command.Parameters.AddWithValue("@lastChange", keyRsaModel.LastChange);
                    command.Parameters.AddWithValue("@lastModifier", keyRsaModel.LastModifier);

                    var rowsAffected = command.ExecuteNonQuery();
                    // Zero affected rows means the table is empty; this is only logged, and the
                    // method returns normally.
                    if(rowsAffected <= 0)
                    {
                        _logger.LORVENIAError("Migration MigrateVerschluesselungRsa Update Result", null, rowsAffected.ToString());
                    }
                }
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
