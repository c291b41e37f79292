/*
 * Builds, from one data directory, the file path and connection string for the TC hardware
 * configuration SQLite file, and checks whether that file exists. Both strings are fixed in the
 * constructor, so another directory needs a new instance.
 */
using System;
using System.IO;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC
{
    public class TCModelConfiguration
    {
        private readonly string _KonfigurationDatabaseConnectionString;
        private readonly string _KonfigurationDatabaseFilePath;

        private readonly string _KonfigurationDatabaseName = "TC.HardwareKonfigurationDB.sqlite";

        public static readonly bool IsEnabledDbConnectionPooling = false;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="dataDirPath"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public TCModelConfiguration(string dataDirPath)
        {
            // A whitespace-only path also throws ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(dataDirPath)) { throw new ArgumentNullException(nameof(dataDirPath)); }

            // Example: data dir /data gives Data
            // Source=/data/TC.HardwareKonfigurationDB.sqlite;Pooling=False; because a bool
            // interpolates as False.
            _KonfigurationDatabaseConnectionString = $"Data Source={Path.Combine(dataDirPath, _KonfigurationDatabaseName)};Pooling={IsEnabledDbConnectionPooling};";
            _KonfigurationDatabaseFilePath = Path.Combine(dataDirPath, _KonfigurationDatabaseName);
        }

        public string KonfigurationDatabaseName => _KonfigurationDatabaseName;

        public bool ExistsKonfigurationDatabase()
        {
            bool result = false;
            try
            {
                // Any exception from the existence check is swallowed, so a failure reads as
                // false.
                result = File.Exists(_KonfigurationDatabaseFilePath);
            }
            catch { }

            return result;
        }

        public string KonfigurationDatabaseConnectionString => _KonfigurationDatabaseConnectionString;
    }
}
