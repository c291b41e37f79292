/*
 * Entity Framework Core migration that adds a non-nullable boolean flag column to the
 * TAB_REGISTERDEVICE table and removes it again when rolled back.
 */
#nullable enable
namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230127104553_AddRegisterDevice_DisabledSslCertificateValidation")]
    public partial class AddRegisterDeviceDisabledSslCertificateValidation : Migration
    {

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The boolean is stored in an INTEGER column; because the column is non-nullable, rows
            // that already exist are filled with the default of false.
            migrationBuilder.AddColumn<bool>(
                name: "IsActive_DisabledSslCertificateValidation",
                table: "TAB_REGISTERDEVICE",
                type: "INTEGER",
                nullable: false,
                defaultValue: false
            );
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes Up, and any flag values saved in the column are lost when it is dropped.
            migrationBuilder.DropColumn(
                name: "IsActive_DisabledSslCertificateValidation",
                table: "TAB_REGISTERDEVICE"
            );
        }
    }
}
