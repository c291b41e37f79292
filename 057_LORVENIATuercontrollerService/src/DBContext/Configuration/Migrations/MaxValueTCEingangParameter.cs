/*
 * EF Core migration that raises the ValueMax column of two TAB_PARAMETERDEFINITION rows from 600
 * to 3600, and sets both back to 600 when rolled back. The attributes bind it to the configuration
 * DbContext and give the identifier that orders it among migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20221024054646_MaxValueTCEingangParameter")]
    public partial class MaxValueTCEingangParameter : Migration
    {
        /// <summary>
        /// Each UpdateData call picks one row by its ID key and writes 3600 into ValueMax, so both
        /// parameters end up with the same upper bound.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_PARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("00000000-0001-0000-bbbb-000000000000"),
                column: "ValueMax",
                value: 3600);

            migrationBuilder.UpdateData(
                table: "TAB_PARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("00000000-0002-0000-bbbb-000000000000"),
                column: "ValueMax",
                value: 3600);
        }

        /// <summary>
        /// Down restores 600 for the same two IDs, so its keys must stay identical to those in Up;
        /// it only resets ValueMax and does not touch any stored value above 600.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_PARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("00000000-0001-0000-bbbb-000000000000"),
                column: "ValueMax",
                value: 600);

            migrationBuilder.UpdateData(
                table: "TAB_PARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("00000000-0002-0000-bbbb-000000000000"),
                column: "ValueMax",
                value: 600);
        }
    }
}
