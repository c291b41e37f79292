/*
 * Adds a nullable TEXT column FingerprintSensorDeviceParameters to TAB_HARDWAREPARAMETER and sets
 * it to null on the seeded hardware row, and Down removes the column again.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <inheritdoc />
    public partial class AddFingerprintSensorParameter : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column needs no default for rows that already exist.
            migrationBuilder.AddColumn<string>(
                name: "FingerprintSensorDeviceParameters",
                table: "TAB_HARDWAREPARAMETER",
                type: "TEXT",
                nullable: true);

            // Brings the seeded row in line with the model snapshot, whose seed data gives this
            // column no value.
            migrationBuilder.UpdateData(
                table: "TAB_HARDWAREPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                column: "FingerprintSensorDeviceParameters",
                value: null);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any sensor parameters stored in this column are lost when it is dropped.
            migrationBuilder.DropColumn(
                name: "FingerprintSensorDeviceParameters",
                table: "TAB_HARDWAREPARAMETER");
        }
    }
}
