/*
 * An Entity Framework Core migration for the configuration context that adds one seed row to
 * TAB_EINSTELLUNG on Up and removes that same row by its ID on Down.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20240212105053_AddEinstellungBookingDisplayAccountInfoOnConfirm")]
    public partial class AddEinstellungBookingDisplayAccountInfoOnConfirm : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Inserts BookingDisplayAccountInfoOnConfirm with both enabled flags false, Scope 1
            // and null values; the values array is matched to the columns array by position, so
            // reordering one requires reordering the other.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("9e6cb1cd-7339-4716-aa13-9fe159c1985c"), null, false, null, false, false, new DateTime(2024, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingDisplayAccountInfoOnConfirm", 1, null });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletes by the same fixed Guid that Up inserts, so the two literals must stay
            // identical or a rollback would not remove the seeded row.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("9e6cb1cd-7339-4716-aa13-9fe159c1985c"));
        }
    }
}
