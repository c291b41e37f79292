/*
 * Adds one system schedule row to TAB_SCHEDULE when the migration is applied and deletes it on
 * rollback. Both steps use the same fixed Guid, so the row can be found again.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230630085136_AddSchedulerPasswordResetSeedData")]
    public partial class AddSchedulerPasswordResetSeedData : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The row has no days and no start time. Read as .NET ticks of 100 ns each,
            // 36000000000L is 3600 seconds, or one hour.
            migrationBuilder.InsertData(
                table: "TAB_SCHEDULE",
                columns: new[] { "ID", "S_COMMENT", "DAYS", "INTERVALINTICKS", "ISSYSTEMSCHEDULE", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "STARTTIMEINTICKS", "TYPE" },
                values: new object[] { new Guid("b45fc296-5ebb-462d-93b9-070a9e80b34b"), null, null, 36000000000L, true, new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), "ScheduleSeedData", null, "CheckPasswordReset", null, 1 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key must match the Guid inserted in Up, or rollback leaves the seeded row
            // behind.
            migrationBuilder.DeleteData(
                table: "TAB_SCHEDULE",
                keyColumn: "ID",
                keyValue: new Guid("b45fc296-5ebb-462d-93b9-070a9e80b34b"));
        }
    }
}
