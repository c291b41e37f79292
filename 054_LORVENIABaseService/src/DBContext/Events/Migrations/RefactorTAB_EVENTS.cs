/*
 * Adds three tables, TAB_EVENTS_BUCHUNG, TAB_EVENTS_ENROLLFINGER and TAB_EVENTS_TCEREIGNIS, to the
 * events database: Up creates them and Down drops them, and neither touches the existing
 * TAB_EVENTS table. Each table repeats one shared set of columns (last change and modifier,
 * mandant token, comment, event and sort times, person and medium tokens, soft-delete flag and
 * time, data hub URL and token) plus its own payload columns. Column names, types and nullability
 * must match the model built in BuildTargetModel, because EF compares the next model change
 * against that snapshot.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable
namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20250623093254_RefactorTAB_EVENTS")]
    public partial class RefactorTAB_EVENTS : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ID is a Guid stored as TEXT with no database default, and the model marks no value
            // generation for it, so the application must set it before saving. Dates and offsets
            // are stored as TEXT and booleans as INTEGER. A row inserted without SORTEVENTTIME
            // gets 0001-01-01 00:00, the DateTime minimum, so it sorts before every real time in
            // ascending order. A row inserted without ISDELETED gets false, stored as 0.
            migrationBuilder.CreateTable(
                name: "TAB_EVENTS_BUCHUNG",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    BUCHUNGTYPE = table.Column<int>(type: "INTEGER", nullable: false),
                    ANZEIGENAME = table.Column<string>(type: "TEXT", nullable: true),
                    BUCHUNGAKTIONNAME = table.Column<string>(type: "TEXT", nullable: true),
                    EINGABESCHRITTE = table.Column<string>(type: "TEXT", nullable: true),
                    ICONID = table.Column<string>(type: "TEXT", nullable: true),
                    STANDORT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    EVENTTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    SORTEVENTTIME = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    PORTEVENTTYPE = table.Column<int>(type: "INTEGER", nullable: true),
                    PERSONTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    IDENTMEDIUMTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    CARDSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    ISDELETED = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DELETEDTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: true),
                    DATAHUBURL = table.Column<string>(type: "TEXT", nullable: true),
                    DATAHUBTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is ID alone. No foreign key or index is declared, so no table
                    // depends on another and no lookup column is indexed.
                    table.PrimaryKey("PK_TAB_EVENTS_BUCHUNG", x => x.ID);
                });

            // FINGERPRINTDATABASE64 is the only non-nullable payload column here, holding the
            // fingerprint data as Base64 text. Version keeps mixed case because the model gives
            // that property no column-name override, unlike every other column in these tables.
            // Renaming the property therefore renames the column in the next migration.
            migrationBuilder.CreateTable(
                name: "TAB_EVENTS_ENROLLFINGER",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    FINGERPRINTDATABASE64 = table.Column<string>(type: "TEXT", nullable: false),
                    Version = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    EVENTTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    SORTEVENTTIME = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    PORTEVENTTYPE = table.Column<int>(type: "INTEGER", nullable: true),
                    PERSONTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    IDENTMEDIUMTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    CARDSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    ISDELETED = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DELETEDTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: true),
                    DATAHUBURL = table.Column<string>(type: "TEXT", nullable: true),
                    DATAHUBTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key constraint is named PK_ plus the table name, as in the other two
                    // tables.
                    table.PrimaryKey("PK_TAB_EVENTS_ENROLLFINGER", x => x.ID);
                });

            // EVENTTYPE is a non-nullable int, so a row saved without an event type stores 0
            // rather than NULL. PORTEVENTTYPE, in contrast, stays NULL when unset.
            migrationBuilder.CreateTable(
                name: "TAB_EVENTS_TCEREIGNIS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    EVENTTYPE = table.Column<int>(type: "INTEGER", nullable: false),
                    DETAILS = table.Column<string>(type: "TEXT", nullable: true),
                    EINGANGTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    EVENTDEVICEADDRESS = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    EVENTTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    SORTEVENTTIME = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    PORTEVENTTYPE = table.Column<int>(type: "INTEGER", nullable: true),
                    PERSONTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    IDENTMEDIUMTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    CARDSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    ISDELETED = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DELETEDTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: true),
                    DATAHUBURL = table.Column<string>(type: "TEXT", nullable: true),
                    DATAHUBTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is on ID alone, the same as in the other two tables.
                    table.PrimaryKey("PK_TAB_EVENTS_TCEREIGNIS", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table discards every row it holds, so rolling this migration back loses
            // all data in these three tables. Rows in TAB_EVENTS are kept because Down never
            // touches that table. Since none of the three tables references another, the drop
            // order has no effect.
            migrationBuilder.DropTable(
                name: "TAB_EVENTS_BUCHUNG");

            // Enrollment rows, including their fingerprint text, are lost here.
            migrationBuilder.DropTable(
                name: "TAB_EVENTS_ENROLLFINGER");

            // The last drop restores the schema to the state before Up ran.
            migrationBuilder.DropTable(
                name: "TAB_EVENTS_TCEREIGNIS");
        }
    }
}
