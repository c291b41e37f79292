/*
 * Checks the configuration database's migrations for the mobile network table, using an in-memory
 * SQLite context that is never opened. The first test diffs the last model snapshot against the
 * current design-time model, which is the diff a new migration would be built from, and requires
 * no operation touching that table. The theory loads the target model of each listed migration. It
 * requires the table name, a key made of the single ID column, and the same set of column names as
 * the live model.
 */
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;

namespace Security.Tests.BaseService
{
    /// <summary>
    /// The mobile network rows (TAB_MOBILFUNK_MCCMNC, seeded from Resources/mcc-mnc-table.json) as the configuration
    /// database's migrations describe them.
    /// </summary>
    public class MobilfunkMccMncMigrationTests
    {
        private static DevicecontrollerConfigurationDBContext CreateContext() =>
            new(new DbContextOptionsBuilder<DevicecontrollerConfigurationDBContext>().UseSqlite("Data Source=:memory:").Options);

        [Fact]
        public void NextMigration_LeavesTheSeededMobileNetworkRowsAlone()
        {
            using var db = CreateContext();
            var snapshot = db.GetService<IMigrationsAssembly>().ModelSnapshot!.Model;
            // The snapshot must be initialized for design time before its relational model can be
            // built and compared.
            snapshot = db.GetService<IModelRuntimeInitializer>().Initialize(snapshot, designTime: true, validationLogger: null);
            var model = db.GetService<IDesignTimeModel>().Model;
            Assert.NotEmpty(model.FindEntityType(typeof(DBMobilfunkMccMncModel))!.GetSeedData());

            // What a migration added now would contain: nothing for the mobile network table.
            var operations = db.GetService<IMigrationsModelDiffer>().GetDifferences(snapshot.GetRelationalModel(), model.GetRelationalModel());
            // A rename's Table is its old name, so a rename onto this table is caught by NewName
            // separately.
            Assert.DoesNotContain(operations, o => o is ITableMigrationOperation t && t.Table == "TAB_MOBILFUNK_MCCMNC"
                || o is RenameTableOperation r && r.NewName == "TAB_MOBILFUNK_MCCMNC");
        }

        [Theory]
        [InlineData("20220923061311_AddTabSystem_DeviceName_Standort")]
        [InlineData("20230118130745_AddEinstellungAutoSendSystemreport")]
        [InlineData("20230703065107_AddTabPasswortStatus")]
        [InlineData("20260610105451_RemoveEinstellungBookingEventHistory")]
        [InlineData("20260923115032_AddEinstellungenSystemServices")]
        public void TargetModel_MapsTheMobileNetworkRowsAsTheTableIs(string migrationId)
        {
            using var db = CreateContext();
            var assembly = db.GetService<IMigrationsAssembly>();
            // Each migration is instantiated by its id, and its TargetModel is the model as it
            // stood after that migration.
            var entity = assembly.CreateMigration(assembly.Migrations[migrationId], db.Database.ProviderName!)
                .TargetModel!.FindEntityType(typeof(DBMobilfunkMccMncModel).FullName!)!;
            var live = db.Model.FindEntityType(typeof(DBMobilfunkMccMncModel))!;

            // Rows are told apart by their own ID, not by the country they belong to.
            Assert.Equal("TAB_MOBILFUNK_MCCMNC", entity.GetTableName());
            Assert.Equal(new[] { "ID" }, entity.FindPrimaryKey()!.Properties.Select(p => p.GetColumnName()));
            // Order sorts both lists of names, so column order does not matter while missing or
            // extra columns still fail.
            Assert.Equal(live.GetProperties().Select(p => p.GetColumnName()).Order(), entity.GetProperties().Select(p => p.GetColumnName()).Order());
        }
    }
}
