/*
 * Rebuilds the register-device table so that DeviceName accepts nulls. Up creates a copy table
 * with the new column definitions, copies every row into it, drops the original and renames the
 * copy to the original name, and these steps must run in that order. Down is empty, so reverting
 * this migration leaves the schema as Up left it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220919140546_Tab_RegisterDevice_DeviceName_OptionalV2")]
    public partial class Tab_RegisterDevice_DeviceName_OptionalV2 : Migration
    {
        /// <summary>
        /// The copy step lists its columns explicitly, so every listed column must already exist in
        /// the old table or the INSERT fails before anything is dropped. RegisterDeviceState's
        /// default of 0 only applies to later inserts that omit it, because the copy supplies a
        /// value for every row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            //EFCore not allow "ALTER TABLE ALTER COLUMN", so need create table copy => see issue: https://github.com/aspnet/EntityFramework/issues/7209
            //-----------------------------------------------------------------------------------------
            //https://www.learnentityframeworkcore.com/migrations/sqlite
            //for sqlite: https://stackoverflow.com/a/55735050
            migrationBuilder.CreateTable(
                name: "TAB_REGISTERDEVICE_NEW",
                columns: table => new
                {
                    ID = table.Column<System.Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<System.DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    ServiceUrl = table.Column<string>(nullable: false),
                    DeviceAuthSecret = table.Column<string>(nullable: false),
                    DeviceName = table.Column<string>(nullable: true),
                    MandantName = table.Column<string>(nullable: false),
                    IsActive_SendDataHubEvent = table.Column<bool>(nullable: false),
                    IsActive_GetDataFromManagement = table.Column<bool>(nullable: false),
                    ZkmTuercontrollerToken = table.Column<string>(nullable: true),
                    RegisterDeviceState = table.Column<int>(nullable: false, defaultValue: 0),
                    ZwmZeiterfassungsgeraetToken = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The key is named after the final table name rather than the _NEW copy, so
                    // once phase 4 renames the table, the key name matches the table it belongs
                    // to.
                    table.PrimaryKey("PK_TAB_REGISTERDEVICE", x => x.ID);
                });

            // phase 2: copy the data
            migrationBuilder.Sql("INSERT INTO TAB_REGISTERDEVICE_NEW (ID,S_LASTCHANGE,S_LASTMODIFIER,S_COMMENT,\r\n                                            S_MANDANTTOKEN,ServiceUrl,DeviceAuthSecret,DeviceName,MandantName,\r\n                                            IsActive_SendDataHubEvent,IsActive_GetDataFromManagement,ZkmTuercontrollerToken,\r\n                                            RegisterDeviceState,ZwmZeiterfassungsgeraetToken) \r\n                                    SELECT ID,S_LASTCHANGE,S_LASTMODIFIER,S_COMMENT,\r\n                                            S_MANDANTTOKEN,ServiceUrl,DeviceAuthSecret,DeviceName,MandantName,\r\n                                            IsActive_SendDataHubEvent,IsActive_GetDataFromManagement,ZkmTuercontrollerToken,\r\n                                            RegisterDeviceState,ZwmZeiterfassungsgeraetToken \r\n                                        FROM TAB_REGISTERDEVICE;");

            // phase 3: drop the old table.
            // For this step, the PRAGMA may need to issued in separate commands.
            migrationBuilder.Sql("PRAGMA foreign_keys=\"0\"", suppressTransaction: true);
            migrationBuilder.Sql("DROP TABLE TAB_REGISTERDEVICE", suppressTransaction: true);

            // phase 4: rename the new table
            migrationBuilder.Sql("ALTER TABLE TAB_REGISTERDEVICE_NEW RENAME TO TAB_REGISTERDEVICE", suppressTransaction: true);
            // turn the constraints back on
            migrationBuilder.Sql("PRAGMA foreign_keys=\"1\"", suppressTransaction: true);
        }

        /// <summary>
        /// Because this is empty, rolling back changes no schema, and DeviceName stays nullable.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            //We have only make a one way migration.
            //https://stackoverflow.com/a/55267685/57281
        }
    }
}
