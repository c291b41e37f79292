/*
 * Creates two SQLite tables for an Entity Framework Core migration: TAB_SYSTEM and TAB_DEVICENAME.
 * Each device row points to a system row through SYSTEMID. Up builds the parent table first, then
 * the child table with its foreign key and index, and then seeds one system row. Down removes the
 * tables in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class AddTAB_SYSTEM_DevicenameTC : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // TAB_SYSTEM must exist before TAB_DEVICENAME, because the child's foreign key names
            // it as the principal table.
            migrationBuilder.CreateTable(
                name: "TAB_SYSTEM",
                columns: table => new
                {
                    SYSTEMID = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SYSTEMNAME = table.Column<string>(type: "TEXT", maxLength: 100, nullable: false)
                },
                constraints: table =>
                {
                    // The SYSTEMID key is an autoincrement integer, so inserts that leave it out,
                    // like the seed below, get a generated value.
                    table.PrimaryKey("PK_TAB_SYSTEM", x => x.SYSTEMID);
                });

            // ENABLED and DELETED are required integers that default to 0 when an insert omits
            // them.
            migrationBuilder.CreateTable(
                name: "TAB_DEVICENAME",
                columns: table => new
                {
                    DEVICENAMEID = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DEVICENAME = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false),
                    LOCATION = table.Column<string>(type: "TEXT", maxLength: 30, nullable: true),
                    DEVICEDETAIL = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    ENABLED = table.Column<int>(type: "INTEGER", nullable: false, defaultValue: 0),
                    DELETED = table.Column<int>(type: "INTEGER", nullable: false, defaultValue: 0),
                    SYSTEMID = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_DEVICENAME", x => x.DEVICENAMEID);
                    // With cascade delete, removing a TAB_SYSTEM row also deletes every device row
                    // that carries its SYSTEMID.
                    table.ForeignKey(
                        name: "FK_TAB_DEVICENAME_TAB_SYSTEM_SYSTEMID",
                        column: x => x.SYSTEMID,
                        principalTable: "TAB_SYSTEM",
                        principalColumn: "SYSTEMID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the foreign key column so that lookups of devices by system do not scan the
            // whole table.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_DEVICENAME_SYSTEMID",
                table: "TAB_DEVICENAME",
                column: "SYSTEMID");

            // Seeds one system row, so device rows have a parent to reference straight after
            // migrating.
            migrationBuilder.Sql(@"INSERT INTO TAB_SYSTEM 
                                (SYSTEMNAME) 
                                Values ('LORVENIA')");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child table is dropped first, because it still references TAB_SYSTEM through its
            // foreign key.
            migrationBuilder.DropTable(
                name: "TAB_DEVICENAME");

            migrationBuilder.DropTable(
                name: "TAB_SYSTEM");
        }
    }
}
