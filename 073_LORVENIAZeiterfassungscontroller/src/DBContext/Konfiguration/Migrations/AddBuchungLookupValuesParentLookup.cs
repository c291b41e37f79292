/*
 * Up adds two nullable TEXT columns, ParentLookupKeys and ParentLookupName, to
 * TAB_BUCHUNGLOOKUPVALUES, and Down drops the same two columns to reverse it.
 */
#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <inheritdoc />
    public partial class AddBuchungLookupValuesParentLookup : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in the table simply hold null here, so
            // no default value has to be supplied.
            migrationBuilder.AddColumn<string>(
                name: "ParentLookupKeys",
                table: "TAB_BUCHUNGLOOKUPVALUES",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ParentLookupName",
                table: "TAB_BUCHUNGLOOKUPVALUES",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any values stored in them; running Up again recreates
            // them empty.
            migrationBuilder.DropColumn(
                name: "ParentLookupKeys",
                table: "TAB_BUCHUNGLOOKUPVALUES");

            migrationBuilder.DropColumn(
                name: "ParentLookupName",
                table: "TAB_BUCHUNGLOOKUPVALUES");
        }
    }
}
