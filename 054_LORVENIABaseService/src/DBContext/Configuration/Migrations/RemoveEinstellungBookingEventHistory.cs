/*
 * EF Core migration that removes one seeded settings row, "BookingShowEventHistory", from
 * TAB_EINSTELLUNG on upgrade and puts it back with its seed values on downgrade.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20260610105451_RemoveEinstellungBookingEventHistory")]
    public partial class RemoveEinstellungBookingEventHistory : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The row is matched only by its ID key, which is the same Guid that Down re-inserts,
            // so a downgrade restores the row under its original key.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("80127d39-fd1f-43a2-9139-9e90e1033ad1"));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The values are positional and must follow the column list exactly, so this restores
            // Name "BookingShowEventHistory" with Scope 1, enabled and not required.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("80127d39-fd1f-43a2-9139-9e90e1033ad1"), null, true, null, true, false, new DateTime(2025, 9, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingShowEventHistory", 1, null });
        }
    }
}
