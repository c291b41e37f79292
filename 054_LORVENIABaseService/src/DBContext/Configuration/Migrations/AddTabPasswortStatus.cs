/*
 * Creates the TAB_PASSWORTSTATUS table on Up and drops it on Down, so applying and then reverting
 * this migration leaves the schema as it was. The table holds a Guid key, a DateTimeOffset and a
 * success flag, plus the S_ audit columns. SQLite has no date type, so the DateTimeOffset is kept
 * as TEXT.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230703065107_AddTabPasswortStatus")]
    public partial class AddTabPasswortStatus : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // One row per device holds when the admin password was last reset and whether that
            // reset succeeded.
            migrationBuilder.CreateTable(
                name: "TAB_PASSWORTSTATUS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    LastResetAdmin = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    LastResetAdminSuccess = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // ID is the only key. No other column is unique, so several rows may hold the
                    // same values outside ID.
                    table.PrimaryKey("PK_TAB_PASSWORTSTATUS", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every stored status row. Running Up again afterwards
            // starts with an empty table.
            migrationBuilder.DropTable(
                name: "TAB_PASSWORTSTATUS");
        }
    }
}
