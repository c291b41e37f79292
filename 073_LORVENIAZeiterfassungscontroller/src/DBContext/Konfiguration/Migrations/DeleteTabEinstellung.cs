/*
 * Moves the settings table out of this database and into a shared configuration database. Up
 * resolves the configuration service to find that database's file, attaches it, copies every row
 * of the local TAB_EINSTELLUNG into it and then drops the local table. Down rebuilds the local
 * table with its former columns, seeds three settings with fixed IDs and restores the unique index
 * on name and mandant token. Down does not read from the shared database, so rows copied there
 * stay, and local values other than the seeds come back only as those defaults.
 */
#pragma warning disable format

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    using System;
    using LORVENIA.Base.Service.Configuration;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Unity;

    public partial class DeleteTabEinstellung : Migration
    {
        #region Methods
        /// <summary>
        /// Copied rows get the current timestamp, the migration ID as last modifier, IsRequired
        /// false and Scope 1; the other columns keep their local values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The path comes from the process-wide Unity container at migration time. The
            // container must therefore be configured before migrations run, or Resolve throws for
            // the unregistered interface.
            var conf = UnityConfigBaseService.GetConfiguredContainer().Resolve<IModelConfiguration>();

            // Quotes in the path are doubled so a path with an apostrophe still forms a valid
            // SQLite string literal. A null path becomes an empty literal, so the attach target is
            // not the shared configuration file. REPLACE overwrites rows in configDB whose key
            // already matches, so running this against a configuration database that already holds
            // these settings updates them instead of failing. The target columns are named because
            // the shared table orders them differently (Name, IsRequired, Wert, IsEnabled, ...).
            migrationBuilder.Sql(@"
                ATTACH DATABASE '"+ conf.LORVENIAConfigDatabaseFilePath?.Replace("'", "''") + @"' AS configDB;

                REPLACE INTO configDB.TAB_EINSTELLUNG (ID, S_LASTCHANGE, S_LASTMODIFIER, S_COMMENT, S_MANDANTTOKEN, Name, IsEnabled, Wert, DefaultIsEnabled, DefaultWert, IsRequired, Scope)
                SELECT ID, CURRENT_TIMESTAMP, '20211213131707_DeleteTabEinstellung', S_COMMENT, S_MANDANTTOKEN, Name, IsEnabled, Wert, DefaultIsEnabled, DefaultWert, false, 1
                FROM main.TAB_EINSTELLUNG;
            ");
            // This must follow the copy, because the SELECT reads main.TAB_EINSTELLUNG; in the
            // reverse order it would find no table.
            migrationBuilder.DropTable(
                name: "TAB_EINSTELLUNG");
        }

        /// <summary>
        /// Only the schema and the seed rows are rebuilt here; nothing is copied back from
        /// configDB.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These are the local columns Up read from; IsRequired and Scope exist only in the
            // shared table.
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
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Wert = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINSTELLUNG", x => x.ID);
                });

            // The seed rows use fixed GUIDs and dates, so every downgrade produces identical rows.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"), null, true, null, true, new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "BookingWildcard", null });

            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"), null, true, null, true, new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "BookingRepeatedWarning", null });

            // Unlike the two rows above, this setting starts disabled and carries a default value.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("bab59299-8570-4868-85f7-dc6b96bf1ac3"), null, false, "WildcardCategory", false, new DateTime(2021, 9, 28, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingWildcardCategory", null });

            // The index is built after the inserts. Because all seeds have a null S_MANDANTTOKEN,
            // and SQLite treats NULLs as distinct, it does not stop two null-token rows from
            // sharing a Name.
            migrationBuilder.CreateIndex(
                name: "UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN",
                table: "TAB_EINSTELLUNG",
                columns: new[] { "Name", "S_MANDANTTOKEN" },
                unique: true);
        }
        #endregion
    }
}
