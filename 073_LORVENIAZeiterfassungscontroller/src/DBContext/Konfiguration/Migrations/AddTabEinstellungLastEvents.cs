/*
 * Up creates the settings table with a unique name per mandant token and seeds two settings. It
 * then creates the last-event table, keyed uniquely by person token, and adds nullable text
 * columns to the existing employee and identification-medium tables. Down drops only the two
 * tables it created.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Adds the settings table with its two booking settings, the last-event table, the further
    /// employee columns and the description of an identification medium, in the form the model of
    /// AlterTabIdentmedium expects (its table copy relies on TAB_IDENTMEDIUM having Beschreibung).
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20200302120000_AddTabEinstellungLastEvents")]
    public class AddTabEinstellungLastEvents : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each setting keeps a current value and switch (Wert, IsEnabled) beside a default
            // pair (DefaultWert, DefaultIsEnabled); only the two switches are required.
            migrationBuilder.CreateTable(
                name: "TAB_EINSTELLUNG",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: false),
                    Wert = table.Column<string>(nullable: true),
                    IsEnabled = table.Column<bool>(nullable: false),
                    DefaultWert = table.Column<string>(nullable: true),
                    DefaultIsEnabled = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINSTELLUNG", x => x.ID);
                });

            // Where the database treats NULLs as distinct in unique indexes, as SQLite does, rows
            // with no mandant token are not held to this rule against each other.
            migrationBuilder.CreateIndex(
                name: "UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN",
                table: "TAB_EINSTELLUNG",
                columns: new[] { "Name", "S_MANDANTTOKEN" },
                unique: true);

            // The seed sets only the listed columns, so Wert, DefaultWert, S_COMMENT and
            // S_MANDANTTOKEN stay null. The fixed ID gives the row the same key on every database.
            // BookingWildcard starts off and defaults to off.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_LASTCHANGE", "S_LASTMODIFIER", "Name", "IsEnabled", "DefaultIsEnabled" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "INTEGER" },
                values: new object[] { new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"), new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", "BookingWildcard", false, false });

            // BookingRepeatedWarning starts on and defaults to on.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_LASTCHANGE", "S_LASTMODIFIER", "Name", "IsEnabled", "DefaultIsEnabled" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "INTEGER" },
                values: new object[] { new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"), new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", "BookingRepeatedWarning", true, true });

            migrationBuilder.CreateTable(
                name: "TAB_LASTEVENTS",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    PersonToken = table.Column<string>(nullable: false),
                    Zeitstempel = table.Column<DateTimeOffset>(nullable: false),
                    BuchungTyp = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_LASTEVENTS", x => x.ID);
                });

            // The index covers PersonToken alone, without the mandant token, so the table can hold
            // at most one row per person token. Code that records a newer event must update that
            // row rather than insert another.
            migrationBuilder.CreateIndex(
                name: "UQ_TAB_LASTEVENTS_PERSONTOKEN",
                table: "TAB_LASTEVENTS",
                column: "PersonToken",
                unique: true);

            // The columns are nullable, so existing employee rows need no values when they are
            // added.
            foreach (var column in new[] { "Personalnummer", "Anrede", "Titel", "Anzeigename", "Kategorie" })
            {
                migrationBuilder.AddColumn<string>(name: column, table: "TAB_MITARBEITER", nullable: true);
            }

            migrationBuilder.AddColumn<string>(name: "Beschreibung", table: "TAB_IDENTMEDIUM", nullable: true);
        }

        /// <summary>
        /// The index and seeded rows go with the settings table.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "TAB_EINSTELLUNG");
            migrationBuilder.DropTable(name: "TAB_LASTEVENTS");
        }
    }
}
