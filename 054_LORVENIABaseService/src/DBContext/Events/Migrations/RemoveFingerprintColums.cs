/*
 * Removes the EventToken and PTokenisOneTimePin columns from TAB_ENROLLEDFINGERS, and Down re-adds
 * them as non-nullable columns. The paired target model lists neither column for that table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <inheritdoc />
    public partial class RemoveFingerprintColums : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows keep all their other fingerprint data; only this column's values are lost.
            migrationBuilder.DropColumn(
                name: "EventToken",
                table: "TAB_ENROLLEDFINGERS");

            // The boolean column is stored as INTEGER, and its values are lost.
            migrationBuilder.DropColumn(
                name: "PTokenisOneTimePin",
                table: "TAB_ENROLLEDFINGERS");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows need the default 0L; the original
            // tokens are not restored.
            migrationBuilder.AddColumn<long>(
                name: "EventToken",
                table: "TAB_ENROLLEDFINGERS",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0L);

            // The column is non-nullable, so every existing row gets false.
            migrationBuilder.AddColumn<bool>(
                name: "PTokenisOneTimePin",
                table: "TAB_ENROLLEDFINGERS",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }
    }
}
