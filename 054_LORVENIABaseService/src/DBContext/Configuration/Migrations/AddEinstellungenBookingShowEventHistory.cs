/*
 * Seeds one configuration row named BookingShowEventHistory into TAB_EINSTELLUNG when this Entity
 * Framework Core migration is applied, and removes it again on rollback.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250917085149_AddEinstellungenBookingShowEventHistory")]
    public partial class AddEinstellungenBookingShowEventHistory : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The values array maps to the columns by position, so both must change together:
            // enabled and default-enabled true, not required, Scope 1, and null Wert, DefaultWert
            // and mandant token.
            migrationBuilder.InsertData(
        table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("80127d39-fd1f-43a2-9139-9e90e1033ad1"), null, true, null, true, false, new DateTime(2025, 9, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingShowEventHistory", 1, null });

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletes by the same ID Guid inserted in Up; if the two differ, rollback leaves the
            // seeded row in place.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("80127d39-fd1f-43a2-9139-9e90e1033ad1"));
        }
    }
}
