/*
 * EF Core migration that adds a required text column ScanOption to TAB_BUCHUNGVALUES and drops it
 * again on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <inheritdoc />
    public partial class AddScanOption : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already in the table are given the string "0", so adding a non-nullable column
            // does not fail on existing data.
            migrationBuilder.AddColumn<string>(
                name: "ScanOption",
                table: "TAB_BUCHUNGVALUES",
                type: "TEXT",
                nullable: false,
                defaultValue: "0");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back loses all stored ScanOption values, and reapplying Up sets every row
            // back to "0".
            migrationBuilder.DropColumn(
                name: "ScanOption",
                table: "TAB_BUCHUNGVALUES");
        }
    }
}
