/*
 * Entity Framework Core migration that adds two nullable string columns, DeviceNameTC and
 * StandortTC, to the TAB_SYSTEM table, and drops them again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContextAttribute(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220926044414_AddTAB_SYSTEM_DevicenameTC")]
    public partial class AddTAB_SYSTEM_DevicenameTC : Migration
    {
        /// <summary>
        /// Each AddColumn call records one schema operation; the returned builder is discarded
        /// because no column options are chained.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows can keep no value when the column is added.
            _ = migrationBuilder.AddColumn<string>(
                name: "DeviceNameTC",
                table: "TAB_SYSTEM",
                nullable: true);
            _ = migrationBuilder.AddColumn<string>(
                name: "StandortTC",
                table: "TAB_SYSTEM",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up; dropping the columns discards any data stored in them.
            _ = migrationBuilder.DropColumn(
                name: "DeviceNameTC",
                table: "TAB_SYSTEM");

            _ = migrationBuilder.DropColumn(
                name: "StandortTC",
                table: "TAB_SYSTEM");
        }
    }
}
