/*
 * Entity Framework Core migration that adds one settings row named "BookingAutoOk" to
 * TAB_EINSTELLUNG when applied and deletes that row when rolled back. Up and Down both use the
 * same fixed ID literal, so the two must stay identical for the rollback to find the row.
 */
#nullable disable
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// Adds the seed setting "BookingAutoOk"
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20231109120305_AddEinstellungBookingAutoOk")]
    public partial class AddEinstellungBookingAutoOk : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Values line up with the columns by position: Name gets "BookingAutoOk", Scope gets
            // 1, all three flags are false, and both value fields are null.
            migrationBuilder.InsertData(
              table: "TAB_EINSTELLUNG",
              columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
              values: new object[] { new System.Guid("af933414-2a23-4ec4-a53c-cf478797b8be"), null, false, null, false, false, new System.DateTime(2023, 11, 9, 0, 0, 0, 0, System.DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingAutoOk", 1, null });
        }

        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The row is matched only on its ID, so it is removed even if its other columns were
            // edited after insertion.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new System.Guid("af933414-2a23-4ec4-a53c-cf478797b8be"));
        }
    }
}
