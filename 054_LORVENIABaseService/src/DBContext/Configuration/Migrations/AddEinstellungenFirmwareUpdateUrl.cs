using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250909114413_AddEinstellungenFirmwareUpdateUrl")]
    public partial class AddEinstellungenFirmwareUpdateUrl : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // FirmwareUpdateUrl-Einstellung hinzufügen
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
                values: new object[] { 
                    new Guid("1fa05cd4-7f4c-4e7c-bc68-8c2df0eb1d18"), 
                    null, 
                    true, 
                    "https://portal.example/id/IDM.Service", 
                    true, 
                    true, 
                    new DateTime(2025, 9, 9, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                    "EinstellungSeedData", 
                    null, 
                    "FirmwareUpdateUrl", 
                    0, 
                    "https://portal.example/id/IDM.Service" 
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // FirmwareUpdateUrl-Einstellung entfernen
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("1fa05cd4-7f4c-4e7c-bc68-8c2df0eb1d18"));
        }
    }
}
