/*
 * Removes the TAB_ENROLLEDFINGERS table from the events database. Up drops it, and Down rebuilds
 * its columns and primary key, so a rollback restores the table's shape but not its rows. The
 * paired model snapshot maps only three tables after this step: booking events, finger-enrollment
 * events and TC events.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <inheritdoc />
    public partial class RemoveTAB_EnrolledFingers : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every stored row along with it, and nothing in Down can
            // bring that data back.
            migrationBuilder.DropTable(
                name: "TAB_ENROLLEDFINGERS");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These column names match the property names, unlike the upper-case names mapped for
            // the event tables. SortEventTimeUtc defaults to year 1, which equals
            // DateTime.MinValue.
            migrationBuilder.CreateTable(
                name: "TAB_ENROLLEDFINGERS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    MandantToken = table.Column<string>(type: "TEXT", nullable: true),
                    AssignmentCode = table.Column<string>(type: "TEXT", nullable: true),
                    Comment = table.Column<string>(type: "TEXT", nullable: true),
                    SortDeletedTimeUtc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CaptureDeviceSerialNumber = table.Column<string>(type: "TEXT", nullable: false),
                    Exported = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    AsString = table.Column<string>(type: "TEXT", nullable: false),
                    Flag = table.Column<bool>(type: "INTEGER", nullable: false),
                    SortLastChangeUtc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    FingerprintDataBase64 = table.Column<string>(type: "TEXT", nullable: false),
                    Version = table.Column<string>(type: "TEXT", nullable: true),
                    LastModifier = table.Column<string>(type: "TEXT", nullable: false),
                    SortEventTimeUtc = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    Finger = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is ID alone, so each row needs a distinct Guid, stored as TEXT.
                    table.PrimaryKey("PK_TAB_ENROLLEDFINGERS", x => x.ID);
                });
        }
    }
}
