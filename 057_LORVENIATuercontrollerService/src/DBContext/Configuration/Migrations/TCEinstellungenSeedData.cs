/*
 * An EF Core migration that seeds one settings row into TAB_EINSTELLUNG and removes it again on
 * rollback; Up and Down share the same fixed Guid key.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210816104940_TCEinstellungenSeedData")]
    public partial class TCEinstellungenSeedData : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Inserts a disabled, value-less setting named BerechtigungsManagementActive with a
            // fixed timestamp and modifier, so repeated builds seed identical data.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"), null, false, null, false, new DateTime(2021, 8, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BerechtigungsManagementActive", null });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Must use the Guid inserted in Up; if the two differ, rollback leaves the seeded row
            // behind.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"));
        }
    }
}
