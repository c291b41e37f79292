/*
 * Adds a required integer DisplayBrightnessOffset column to TAB_HARDWAREPARAMETER when the
 * migration is applied, and removes it again when the migration is reverted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <inheritdoc />
    public partial class AddDisplayBrightnessOffset : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is not nullable, so existing rows, such as the seeded hardware parameter
            // row, need a value; they receive the default 0, which matches that row's seeded
            // offset of 0.
            migrationBuilder.AddColumn<int>(
                name: "DisplayBrightnessOffset",
                table: "TAB_HARDWAREPARAMETER",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored offsets, so reapplying Up resets every row's
            // offset to 0.
            migrationBuilder.DropColumn(
                name: "DisplayBrightnessOffset",
                table: "TAB_HARDWAREPARAMETER");
        }
    }
#pragma warning restore CS1591
}
