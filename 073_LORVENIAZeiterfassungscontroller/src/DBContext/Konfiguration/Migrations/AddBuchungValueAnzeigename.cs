/*
 * Adds a required text column AnzeigeName and an optional integer column Sortierung to
 * TAB_BUCHUNGVALUES, and removes both again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class AddBuchungValueAnzeigename : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The empty default gives rows already in the table a value for this non-nullable
            // column.
            migrationBuilder.AddColumn<string>(
                name: "AnzeigeName",
                table: "TAB_BUCHUNGVALUES",
                nullable: false,
                defaultValue: "");

            // Nullable, so existing rows simply hold no value.
            migrationBuilder.AddColumn<int>(
                name: "Sortierung",
                table: "TAB_BUCHUNGVALUES",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up; any values stored in these columns are lost.
            migrationBuilder.DropColumn(
                name: "AnzeigeName",
                table: "TAB_BUCHUNGVALUES");

            migrationBuilder.DropColumn(
                name: "Sortierung",
                table: "TAB_BUCHUNGVALUES");
        }
    }
}
