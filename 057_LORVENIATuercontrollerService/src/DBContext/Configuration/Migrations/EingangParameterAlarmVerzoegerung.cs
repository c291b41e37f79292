/*
 * An Entity Framework Core migration on the configuration context that sets IsActivable on one
 * TAB_PARAMETERDEFINITION row, matched by its ID, to true when applied and back to false when
 * reverted.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210323055817_EingangParameterAlarmVerzoegerung")]
    public partial class EingangParameterAlarmVerzoegerung : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // UpdateData writes only this column of the matched row; its other columns keep their
            // values.
            migrationBuilder.UpdateData("TAB_PARAMETERDEFINITION", "ID", new Guid("00000000-0001-0000-bbbb-000000000000"), "IsActivable", true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting writes a fixed false rather than any saved prior value.
            migrationBuilder.UpdateData("TAB_PARAMETERDEFINITION", "ID", new Guid("00000000-0001-0000-bbbb-000000000000"), "IsActivable", false);
        }
    }
}
