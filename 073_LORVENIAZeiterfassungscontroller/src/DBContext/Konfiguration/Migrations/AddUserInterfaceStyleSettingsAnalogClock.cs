using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Adds the analog clock switch of the user interface style (and its default), which the model of
    /// AddHardwareParameterFingerprintMatchScoreMinimum has; the seeded styles keep it off.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20250701120000_AddUserInterfaceStyleSettingsAnalogClock")]
    public class AddUserInterfaceStyleSettingsAnalogClock : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(name: "AnalogClockEnabled", table: "TAB_USERINTERFACEPARAMETER", type: "INTEGER", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<bool>(name: "AnalogClockEnabledDefault", table: "TAB_USERINTERFACEPARAMETER", type: "INTEGER", nullable: false, defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "AnalogClockEnabled", table: "TAB_USERINTERFACEPARAMETER");
            migrationBuilder.DropColumn(name: "AnalogClockEnabledDefault", table: "TAB_USERINTERFACEPARAMETER");
        }
    }
}
