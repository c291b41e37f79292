/*
 * Migration that renames one settings row in TAB_EINSTELLUNG and seeds a second one, with Down
 * reversing both steps. Up changes the name and scope of the row with one fixed ID, then inserts
 * an enabled row under another ID; Down deletes that row and restores the earlier name.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Base.Service.DBContext.Configuration;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250212122601_EinstellungenUpdateProfileByNotificationV2")]
    public partial class EinstellungenUpdateProfileByNotificationV2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only Name and Scope change. The row is found by its fixed ID, so it must already
            // exist.
            migrationBuilder.UpdateData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("dff79194-a504-499b-bfcf-c2d9b03ddc7f"),
                columns: new[] { "Name", "Scope" },
                values: new object[] { "UpdateZEProfileByNotification", 1 });

            // The new row takes Scope 2 where the renamed one takes 1; its values and comment stay
            // null.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("128356d2-4a60-4be5-80b7-7dad8e886d00"), null, true, null, true, false, new DateTime(2025, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "UpdateZKProfileByNotification", 2, null });

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the row Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("128356d2-4a60-4be5-80b7-7dad8e886d00"));

            // Restores the name and scope 0 the row had before Up.
            migrationBuilder.UpdateData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("dff79194-a504-499b-bfcf-c2d9b03ddc7f"),
                columns: new[] { "Name", "Scope" },
                values: new object[] { "UpdateProfileByNotification", 0 });
        }
    }
}
