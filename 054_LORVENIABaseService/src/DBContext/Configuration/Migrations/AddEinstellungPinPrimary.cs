/*
 * Seeds a single setting row named PinIdentifikationPrimary into TAB_EINSTELLUNG; Down removes
 * exactly that row by its fixed ID.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250613111519_AddEinstellungPinPrimary")]
    public partial class AddEinstellungPinPrimary : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
                    // Values match the column array by position, so the row is disabled, not
                    // required, has no value, has Scope 1 and is stamped as EinstellungSeedData.
                    migrationBuilder.InsertData(
            table: "TAB_EINSTELLUNG",
                columns: new[]
                {
                    "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert"
                },
                values: new object[] { new Guid("a7ce48e7-dbe9-4462-8589-5f165d1a1f81"), null, false, null, false, false, new DateTime(2025, 6, 13), "EinstellungSeedData", null, "PinIdentifikationPrimary", 1, null });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Matches only the Guid inserted in Up, so both must stay identical for rollback to
            // remove the row.
            migrationBuilder.DeleteData(table: "TAB_EINSTELLUNG", keyColumn: "ID", keyValue: new Guid("a7ce48e7-dbe9-4462-8589-5f165d1a1f81"));
        }
    }
}
