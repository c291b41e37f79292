/*
 * Adds a nullable integer EreignisType column to TAB_EVENTS, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <inheritdoc />
    public partial class AddEventEreignisType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing event rows get NULL and need no default value.
            migrationBuilder.AddColumn<int>(
                name: "EreignisType",
                table: "TAB_EVENTS",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored EreignisType value.
            migrationBuilder.DropColumn(
                name: "EreignisType",
                table: "TAB_EVENTS");
        }
    }
}
