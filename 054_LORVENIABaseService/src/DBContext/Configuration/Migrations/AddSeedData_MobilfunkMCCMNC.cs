/*
 * Up inserts one table row per object that MobilfunkMccMncSeedData().CreateSeedData() returns into
 * TAB_MOBILFUNK_MCCMNC, and Down deletes rows from that table by their S_LASTMODIFIER value.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.Data;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220223123647_AddSeedData_MobilfunkMCCMNC")]
    public partial class AddSeedData_MobilfunkMCCMNC : Migration
    {
        /// <summary>
        /// Inserts the MCC/MNC rows that MobilfunkMccMncSeedData reads from Resources/mcc-mnc-table.json;
        /// without the file nothing is inserted. The column types are given because the target model
        /// of this migration does not map these columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The ?? turns a null result into an empty array, so the loop runs zero times instead
            // of throwing.
            foreach (var row in new MobilfunkMccMncSeedData().CreateSeedData() ?? System.Array.Empty<DBModels.DBMobilfunkMccMncModel>())
            {
                // The three arrays are matched by position, so the fourth value,
                // row.MobileCountryCode, lands in MobileCountryCode; a new column needs an entry
                // at the same index in all three.
                migrationBuilder.InsertData(
                    table: "TAB_MOBILFUNK_MCCMNC",
                    columns: new[] { "ID", "S_LASTCHANGE", "S_LASTMODIFIER", "MobileCountryCode", "MobileNetworkCode", "Iso", "CountryCode", "Country", "Network" },
                    columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" },
                    values: new object[] { row.Id, row.LastChange, row.LastModifier, row.MobileCountryCode, row.MobileNetworkCode, row.Iso, row.CountryCode, row.Country, row.Network });
            }
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rows are matched by modifier, not ID, so every row whose S_LASTMODIFIER is
            // "MobilfunkMccMncSeedData" is removed and rows with any other value stay.
            migrationBuilder.DeleteData(
                table: "TAB_MOBILFUNK_MCCMNC",
                keyColumn: "S_LASTMODIFIER",
                keyValue: "MobilfunkMccMncSeedData");
        }
    }
}
