/*
 * Checks that the door controller's configuration context moves RSA settings out of its temporary
 * table only once the base service database beside it can take them. A copy of the shipped
 * configuration database goes into a fresh temp folder, and one row is seeded into
 * TAB_VERSCHLUESSELUNG_RSA_TEMP. DataBaseMigrate then runs twice: once with no base database
 * present, and once after the base database has been created with a row of the same ID. The Sql
 * helper runs raw statements on either file and returns the first value for the checks.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace Security.Tests.Tuercontroller
{
    /// <summary>
    /// The RSA settings an older door controller database keeps in TAB_VERSCHLUESSELUNG_RSA_TEMP until its start
    /// moves them into the base service's database beside it.
    /// </summary>
    [Collection(nameof(TuercontrollerHost))]
    public class RsaSettingsMigrationTests(TuercontrollerHost host)
    {
        /// <summary>
        /// Fixed key text. It is seeded into the temporary table and only compared afterwards,
        /// never parsed.
        /// </summary>
        private const string _Key = "<RSAKeyValue><Modulus>AQAB</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        [Fact]
        public void RsaSettingsStayUntilTheBaseServiceDatabaseTakesThem()
        {
            // A new temp folder for each run keeps the copied database, and the base database
            // created later beside it, apart from the host's own data directory.
            var dir = Directory.CreateTempSubdirectory("tc-rsa").FullName;
            var file = Path.Combine(dir, "TC.HardwareKonfigurationDB.sqlite");
            File.Copy(Path.Combine(host.Resolve<IModelConfiguration>().DataDirPath, "TC.HardwareKonfigurationDB.sqlite"), file);
            // The table is dropped and recreated, so the test starts from exactly one known row
            // whatever the shipped copy holds. Its ID equals the ID of the base row seeded later,
            // whose key starts out NULL.
            Sql(file, "DROP TABLE IF EXISTS TAB_VERSCHLUESSELUNG_RSA_TEMP; CREATE TABLE TAB_VERSCHLUESSELUNG_RSA_TEMP (ID TEXT NOT NULL, S_COMMENT TEXT, IsRsaKeyUsed INTEGER NOT NULL, S_LASTCHANGE TEXT NOT NULL, S_LASTMODIFIER TEXT NOT NULL, S_MANDANTTOKEN TEXT, RsaKey TEXT);"
                + $"INSERT INTO TAB_VERSCHLUESSELUNG_RSA_TEMP VALUES ('00000000-0000-0000-CCCC-000000000001', NULL, 1, '2020-12-01', 'Device', NULL, '{_Key}')");
            // Pooling=False lets each disposed context really close its connection, so the raw Sql
            // connections can open the same file between the two migrations.
            var options = new DbContextOptionsBuilder<TuercontrollerConfigurationDBContext>().UseSqlite($"Data Source={file};Pooling=False").Options;

            // No base service database lies beside it yet, so the move fails and the start goes on.
            using (var context = new TuercontrollerConfigurationDBContext(options))
            {
                context.DataBaseMigrate();
            }
            // After the failed move the key is still in the temporary table, so nothing was lost.
            Assert.Equal(_Key, Sql(file, "SELECT RsaKey FROM TAB_VERSCHLUESSELUNG_RSA_TEMP"));

            // The next start finds the base service's table and moves the key there.
            var baseFile = Path.Combine(dir, "LORVENIA.ConfigDB.sqlite");
            // Microsoft.Data.Sqlite creates a missing file when it opens it, so this single call
            // both creates the base database beside the copy and seeds its RSA table.
            Sql(baseFile, "CREATE TABLE IF NOT EXISTS TAB_VERSCHLUESSELUNG_RSA (ID TEXT NOT NULL, RsaKey TEXT, IsRsaKeyUsed INTEGER NOT NULL, S_LASTCHANGE TEXT NOT NULL, S_LASTMODIFIER TEXT NOT NULL);"
                + "INSERT INTO TAB_VERSCHLUESSELUNG_RSA VALUES ('00000000-0000-0000-CCCC-000000000001', NULL, 0, '2020-12-01', 'Seed')");
            using (var context = new TuercontrollerConfigurationDBContext(options))
            {
                context.DataBaseMigrate();
            }
            Assert.Equal(_Key, Sql(baseFile, "SELECT RsaKey FROM TAB_VERSCHLUESSELUNG_RSA"));
            // ExecuteScalar returns COUNT(*) as a long, hence 0L. Zero means the temporary table
            // was dropped once the key had moved.
            Assert.Equal(0L, Sql(file, "SELECT COUNT(*) FROM sqlite_master WHERE name = 'TAB_VERSCHLUESSELUNG_RSA_TEMP'"));
        }

        /// <summary>
        /// Returns the first column of the first row of the result. For the create-and-insert
        /// scripts the returned value is ignored.
        /// </summary>
        private static object Sql(string file, string sql)
        {
            using var connection = new SqliteConnection($"Data Source={file};Pooling=False");
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            return command.ExecuteScalar();
        }
    }
}
