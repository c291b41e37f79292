/*
 * Entity Framework Core migration that adds a nullable boolean column HasChanges, stored as
 * INTEGER, to TAB_KFSEINSTELLUNGEN and writes null into it for one row with a fixed ID; Down
 * removes the column again.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230224082653_DordalixEinstellungenDefault")]
    public partial class DordalixEinstellungenDefault : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {

             // Because the column is nullable and has no default, rows that already exist get
             // null.
             migrationBuilder.AddColumn<bool>(
                name: "HasChanges",
                table: "TAB_KFSEINSTELLUNGEN",
                type: "INTEGER",
                nullable: true);

            // Affects only the row whose ID matches this key.
            migrationBuilder.UpdateData(
                table: "TAB_KFSEINSTELLUNGEN",
                keyColumn: "ID",
                keyValue: new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                columns: new[] {  "HasChanges" },
                values: new object[] { null });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values already stored in HasChanges.
            migrationBuilder.DropColumn(
                name: "HasChanges",
                table: "TAB_KFSEINSTELLUNGEN");
        }
    }
}
