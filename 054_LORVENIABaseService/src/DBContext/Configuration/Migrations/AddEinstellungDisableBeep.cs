/*
 * Entity Framework Core migration that seeds one setting row named DisableBeep into
 * TAB_EINSTELLUNG, with both its enabled flag and default flag off, and removes that row again on
 * rollback by its fixed ID.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250312091445_AddEinstellungDisableBeep")]
    public partial class AddEinstellungDisableBeep : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values bind to the columns array by position, so both arrays must keep the same
            // order and length of twelve.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[]
                {
                    "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert"
                },
                values: new object[]
                {
                    new Guid("6e66277d-4318-4d13-af51-12492596410f"),
                    null,
                    false,
                    null,
                    false,
                    false,
                    new DateTime(2025, 3, 12), 
                    "EinstellungSeedData",
                    null,
                    "DisableBeep",
                    1, 
                    null
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key must equal the Guid inserted in Up, or the rollback would leave the seeded
            // row behind.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("6e66277d-4318-4d13-af51-12492596410f"));
        }
    }
}
