/*
 * Moves the settings rows from this database's TAB_EINSTELLUNG table into the same-named table of
 * a separate configuration database, then drops the local table. Up gets that database's file path
 * from the Unity container, attaches the file as configDB, and copies every row before the drop.
 * Down rebuilds the local table with its unique Name index and one seed row.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Unity;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20211213133839_RemoveTabEinstellung")]
    public partial class RemoveTabEinstellung : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The container must already be configured when the migration runs, because the attach
            // path is read from it here. Each copied row gets the current timestamp, this
            // migration's id as last modifier, IsRequired false and Scope 2; the other columns are
            // carried over as they are.
            var modelConfiguration = UnityConfigBaseService.GetConfiguredContainer().Resolve<IModelConfiguration>();

            // Quotes in the path are doubled so the ATTACH literal stays valid SQL. REPLACE lets a
            // row with the same key in configDB be overwritten instead of failing. The target columns
            // are named because configDB.TAB_EINSTELLUNG orders them differently (Name, IsRequired, Wert, IsEnabled, ...).
            migrationBuilder.Sql($@"
                ATTACH DATABASE '{modelConfiguration.LORVENIAConfigDatabaseFilePath?.Replace("'", "''")}' AS configDB;

                REPLACE INTO configDB.TAB_EINSTELLUNG (ID, S_LASTCHANGE, S_LASTMODIFIER, S_COMMENT, S_MANDANTTOKEN, Name, IsEnabled, Wert, DefaultIsEnabled, DefaultWert, IsRequired, Scope)
                SELECT ID, CURRENT_TIMESTAMP, '20211213133839_RemoveTabEinstellung', S_COMMENT, S_MANDANTTOKEN, Name, IsEnabled, Wert, DefaultIsEnabled, DefaultWert, false, 2
                FROM main.TAB_EINSTELLUNG;
            ");

            // The drop must come after the SQL above, since the SELECT reads main.TAB_EINSTELLUNG;
            // dropping first would lose every row.
            migrationBuilder.DropTable(
                name: "TAB_EINSTELLUNG");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The rebuilt table has no IsRequired or Scope columns, and no rows are copied back
            // from configDB.
            migrationBuilder.CreateTable(
                name: "TAB_EINSTELLUNG",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    DefaultIsEnabled = table.Column<bool>(type: "INTEGER", nullable: false),
                    DefaultWert = table.Column<string>(type: "TEXT", nullable: true),
                    IsEnabled = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Wert = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // ID is a Guid stored as TEXT and is the key.
                    table.PrimaryKey("PK_TAB_EINSTELLUNG", x => x.ID);
                });

            // Only this single seed row comes back; any other settings that existed before Up are
            // not restored.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"), null, false, null, false, new DateTime(2021, 8, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BerechtigungsManagementActive", null });

            // With a unique Name index, a later insert of a row whose Name already exists fails.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINSTELLUNG_Name",
                table: "TAB_EINSTELLUNG",
                column: "Name",
                unique: true);
        }
    }
}
