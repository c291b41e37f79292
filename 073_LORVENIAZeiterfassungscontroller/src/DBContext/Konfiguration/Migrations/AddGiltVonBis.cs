/*
 * Adds two nullable DateTimeOffset columns, GiltVonDate and GiltBisDate, to
 * TAB_BUCHUNGLOOKUPVALUES when applied, and removes them when rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class AddGiltVonBis : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get no value and the column needs no default.
            migrationBuilder.AddColumn<System.DateTimeOffset>(
                name: "GiltBisDate",
                table: "TAB_BUCHUNGLOOKUPVALUES",
                nullable: true);

            migrationBuilder.AddColumn<System.DateTimeOffset>(
                name: "GiltVonDate",
                table: "TAB_BUCHUNGLOOKUPVALUES",
                nullable: true);
        }

        /// <summary>
        /// Drops both columns that Up added, which discards any dates stored in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "GiltBisDate",
                table: "TAB_BUCHUNGLOOKUPVALUES");

            migrationBuilder.DropColumn(
                name: "GiltVonDate",
                table: "TAB_BUCHUNGLOOKUPVALUES");
        }
    }
}
