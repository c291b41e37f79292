/*
 * Adds one seed row for the AutoSendSystemreport setting to TAB_EINSTELLUNG on migration, and
 * removes it by its fixed key on rollback.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230118130745_AddEinstellungAutoSendSystemreport")]
    public partial class AddEinstellungAutoSendSystemreport : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values match columns by position, so the row is enabled and enabled by default, with
            // Scope 0 and null Wert and DefaultWert.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("98ed64b2-dd21-4f60-a181-bb9eee37eb64"), null, true, null, true, false, new DateTime(2023, 1, 19, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "AutoSendSystemreport", 0, null });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletes by the Guid that Up inserts, so the two Guids must stay identical or
            // rollback leaves the row in place.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("98ed64b2-dd21-4f60-a181-bb9eee37eb64"));
        }
    }
}
