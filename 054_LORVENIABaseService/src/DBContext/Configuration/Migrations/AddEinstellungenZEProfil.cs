/*
 * Seeds four settings rows into TAB_EINSTELLUNG when the migration is applied, and removes the
 * same four rows by ID when it is rolled back. Up and Down must stay in step: a row added to the
 * insert needs a matching DeleteData call with the same Guid, or a rollback leaves that row
 * behind.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250603132314_AddEinstellungenZEProfil")]
    public partial class AddEinstellungenZEProfil : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each values row maps onto the column list by position, so reordering the columns
            // means reordering every row. Two rows are enabled, with default values "7" and "0".
            // The other two are disabled and have null defaults. All four use Scope 1 and leave
            // Wert null.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[,]
                {
                    { new Guid("04929ecd-8dab-4aec-85fb-9b48004d7746"), null, false, null, false, false, new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "HomeDisplayMessage", 1, null },
                    { new Guid("34cac67f-fe52-4028-b97f-a8875caaba8c"), null, false, null, false, false, new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "DisplayLanguage", 1, null },
                    { new Guid("b8f3c77b-8ae3-43fa-9254-0239a85dcb5f"), null, true, "7", true, false, new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "PinIdentifikationMaxLength", 1, null },
                    { new Guid("e13960c3-59cf-4048-9677-db87b117da6a"), null, true, "0", true, false, new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "PinIdentifikationMinLength", 1, null }
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletes by ID only, so a seeded row is removed even if its values were changed after
            // seeding.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("04929ecd-8dab-4aec-85fb-9b48004d7746"));

            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("34cac67f-fe52-4028-b97f-a8875caaba8c"));

            // Removes the row whose default is "7".
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("b8f3c77b-8ae3-43fa-9254-0239a85dcb5f"));

            // Removes the row whose default is "0". If that row is already gone, this delete
            // affects no rows.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("e13960c3-59cf-4048-9677-db87b117da6a"));
        }
    }
}
