/*
 * Adds a table for firmware update run results (last run time and success flag, plus change
 * metadata columns) and sets the auto-update feed name on one seeded firmware update row. The
 * DbContext and Migration attributes bind the migration to its configuration context and fix its
 * place in the migration order by its ID.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250915053219_Add_TAB_FirmwareUpdateState")]
    /// <inheritdoc />
    public partial class Add_TAB_FirmwareUpdateState : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite has no native Guid, date or boolean types, so the ID and timestamps are
            // stored as TEXT and the flag as INTEGER 0 or 1.
            migrationBuilder.CreateTable(
                name: "TAB_FIRMWAREUPDATE_STATE",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    LASTEXECUTE = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    SUCCESS = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // ID is the only key and has no default here, so every insert must supply a
                    // distinct Guid.
                    table.PrimaryKey("PK_TAB_FIRMWAREUPDATE_STATE", x => x.ID);
                });

            // Only the row whose ID matches this Guid is changed; if no such row exists, the
            // update matches nothing and succeeds without effect.
            migrationBuilder.UpdateData(
                table: "TAB_FIRMWAREUPDATE",
                keyColumn: "ID",
                keyValue: new Guid("9be6e1ea-f88b-455c-ba44-d0936d549eda"),
                column: "FEEDNAMEAUTOUPDATE",
                value: "Stable");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every recorded run result.
            migrationBuilder.DropTable(
                name: "TAB_FIRMWAREUPDATE_STATE");
        }
    }
}
