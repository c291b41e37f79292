/*
 * Entity Framework Core migration: Up adds two nullable TEXT columns to TAB_BUCHUNGVALUES for a
 * validation pattern and its error message, and Down drops both again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <inheritdoc />
    public partial class AddValidationRexEx : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no default and stay valid with no value.
            migrationBuilder.AddColumn<string>(
                name: "ValidationErrorMsg",
                table: "TAB_BUCHUNGVALUES",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ValidationRegEx",
                table: "TAB_BUCHUNGVALUES",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any values already stored in them.
            migrationBuilder.DropColumn(
                name: "ValidationErrorMsg",
                table: "TAB_BUCHUNGVALUES");

            migrationBuilder.DropColumn(
                name: "ValidationRegEx",
                table: "TAB_BUCHUNGVALUES");
        }
    }
}
