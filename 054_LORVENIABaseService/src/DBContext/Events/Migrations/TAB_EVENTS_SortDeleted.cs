/*
 * Changes the events database schema from one combined TAB_EVENTS table to per-type event tables,
 * each with UTC-named sort columns. Up drops TAB_EVENTS and renames SORTEVENTTIME to
 * SORTEVENTTIMEUTC in the booking, finger-enrollment and TC-event tables. It then adds a nullable
 * SORTDELETEDTIMEUTC column to each of those three tables. Down undoes these steps in reverse
 * order and rebuilds the combined table's structure. The partial Designer half of this class
 * supplies the model snapshot that EF Core compares against when the next migration is generated.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20250625041141_TAB_EVENTS_SortDeleted")]
    public partial class TAB_EVENTS_SortDeleted : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every row it held, and Down recreates only an empty
            // table, so any events still stored there cannot be brought back by rolling back.
            migrationBuilder.DropTable(
                name: "TAB_EVENTS");

            // Only the column name changes. The stored values are not rewritten, so existing rows
            // keep whatever time values they had before.
            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIME",
                table: "TAB_EVENTS_TCEREIGNIS",
                newName: "SORTEVENTTIMEUTC");

            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIME",
                table: "TAB_EVENTS_ENROLLFINGER",
                newName: "SORTEVENTTIMEUTC");

            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIME",
                table: "TAB_EVENTS_BUCHUNG",
                newName: "SORTEVENTTIMEUTC");

            // The column is nullable, so the database fills every existing row with null and no
            // default value is needed; the model maps this column as DateTime?.
            migrationBuilder.AddColumn<DateTime>(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_TCEREIGNIS",
                type: "TEXT",
                nullable: true);

            // This follows the same pattern as the TC-event table: existing finger-enrollment rows
            // start out with null here.
            migrationBuilder.AddColumn<DateTime>(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_ENROLLFINGER",
                type: "TEXT",
                nullable: true);

            // Existing booking rows also start with null, matching the nullable SortDeletedTimeUtc
            // property in the Designer snapshot.
            migrationBuilder.AddColumn<DateTime>(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_BUCHUNG",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down runs the Up steps backwards. It drops the added columns first, then restores
            // the old column names, and recreates the combined table last.
            migrationBuilder.DropColumn(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_TCEREIGNIS");

            migrationBuilder.DropColumn(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_ENROLLFINGER");

            migrationBuilder.DropColumn(
                name: "SORTDELETEDTIMEUTC",
                table: "TAB_EVENTS_BUCHUNG");

            // The rename puts back the pre-migration column name and keeps the column's data,
            // which mirrors the rename done in Up.
            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIMEUTC",
                table: "TAB_EVENTS_TCEREIGNIS",
                newName: "SORTEVENTTIME");

            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIMEUTC",
                table: "TAB_EVENTS_ENROLLFINGER",
                newName: "SORTEVENTTIME");

            migrationBuilder.RenameColumn(
                name: "SORTEVENTTIMEUTC",
                table: "TAB_EVENTS_BUCHUNG",
                newName: "SORTEVENTTIME");

            // The table is rebuilt empty. It holds the union of columns used by all three event
            // types plus extra columns such as S_CREATETIME and VERSION, so every column belonging
            // to only one type is nullable, except FINGERPRINTDATABASE64.
            migrationBuilder.CreateTable(
                name: "TAB_EVENTS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    BUCHUNGAKTIONNAME = table.Column<string>(type: "TEXT", nullable: true),
                    CARDSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    DATAHUBTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    DATAHUBURL = table.Column<string>(type: "TEXT", nullable: true),
                    DELETEDTIME = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DETAILS = table.Column<string>(type: "TEXT", nullable: true),
                    FINGERPRINTDATABASE64 = table.Column<string>(type: "TEXT", nullable: false),
                    EINGABESCHRITTE = table.Column<string>(type: "TEXT", nullable: true),
                    PORTEVENTTYPE = table.Column<int>(type: "INTEGER", nullable: true),
                    EVENTDEVICEADDRESS = table.Column<string>(type: "TEXT", nullable: true),
                    EVENTTIME = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    EVENTTYPE = table.Column<long>(type: "INTEGER", nullable: false),
                    ICONID = table.Column<string>(type: "TEXT", nullable: true),
                    IDENTMEDIUMTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    ISDELETED = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    PERSONTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    S_CREATETIME = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    S_LASTACCESS = table.Column<int>(type: "INTEGER", nullable: true),
                    IDENTMEDIUMSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    DEVICECONTROLLERSERIALNUMBER = table.Column<string>(type: "TEXT", nullable: true),
                    BUCHUNGTYPE = table.Column<int>(type: "INTEGER", nullable: true),
                    ANZEIGENAME = table.Column<string>(type: "TEXT", nullable: true),
                    VERSION = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is named PK_TAB_EVENTS and is placed on ID, the Guid column.
                    table.PrimaryKey("PK_TAB_EVENTS", x => x.ID);
                });
        }
    }
}
