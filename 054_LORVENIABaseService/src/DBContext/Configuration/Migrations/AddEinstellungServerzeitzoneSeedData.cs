/*
 * EF Core migration that seeds the ServerZeitzone setting as one row in TAB_EINSTELLUNG and, on
 * rollback, deletes that row again by its fixed ID.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230308103328_AddEinstellungServerzeitzoneSeedData")]
    public partial class AddEinstellungServerzeitzoneSeedData : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The row is inserted disabled and not required, with Wert and DefaultWert left null.
            // Its ID is a fixed Guid so that Down can address exactly this row.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("e94d2bca-c281-4150-b1d1-7e7a6486dc7b"), null, false, null, false, false, new DateTime(2023, 3, 8, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "ServerZeitzone", 1, null }
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the ID identifies the row to delete, so this Guid must stay identical to the
            // one inserted in Up.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("e94d2bca-c281-4150-b1d1-7e7a6486dc7b")
            );
        }
    }
}
