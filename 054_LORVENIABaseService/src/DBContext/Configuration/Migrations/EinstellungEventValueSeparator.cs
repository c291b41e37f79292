/*
 * Database migration that adds one setting row to TAB_EINSTELLUNG when applied and removes that
 * same row when rolled back, with the two steps linked only by the shared ID value.
 */
using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20241113065903_EinstellungEventValueSeparator")]
    public partial class EinstellungEventValueSeparator : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values pair with the column names by position, so the row is named
            // BookingEventValueSeparator, enabled, not required, in Scope 1, with DefaultWert
            // holding ";" and Wert left null.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { new Guid("f9f1e051-872a-46e5-b2fc-d9c0dbe281ce"), null, true, ";", true, false, new DateTime(2024, 11, 13, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "BookingEventValueSeparator", 1, null });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key must stay identical to the ID inserted in Up so rollback deletes exactly
            // that row.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("f9f1e051-872a-46e5-b2fc-d9c0dbe281ce"));
        }
    }
}
