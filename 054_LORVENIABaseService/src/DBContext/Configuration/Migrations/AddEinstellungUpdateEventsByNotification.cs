/*
 * Adds one settings row to TAB_EINSTELLUNG when the migration is applied, and removes it on
 * rollback. Up inserts the row under a fixed Guid, and Down deletes by that same Guid, so the two
 * literals must stay identical.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20221206112545_AddEinstellungUpdateEventsByNotification")]
    public partial class AddEinstellungUpdateEventsByNotification : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The row is enabled both by default and currently, is not required, has Scope 1 and
            // no value or default value, and is marked with the seed-data modifier.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("5e13448d-8bf7-42d0-a7be-79e86f2791db"), null, true, null, true, false, new DateTime(2022, 12, 6, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "UpdateEventsByNotification", 1, null });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the ID key is matched, so any other columns edited since Up ran do not prevent
            // the delete.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("5e13448d-8bf7-42d0-a7be-79e86f2791db"));
        }
    }
}
