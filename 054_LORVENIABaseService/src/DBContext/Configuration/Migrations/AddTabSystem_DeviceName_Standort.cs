/*
 * Reshapes the SQLite schema behind DevicecontrollerConfigurationDBContext. It adds two optional
 * text columns to TAB_SYSTEM and rebuilds TAB_REGISTERDEVICE with a fixed column list, so any
 * column not listed, such as DeviceName, is dropped. The rebuild runs in a set order: create the
 * copy, copy the rows, switch off foreign keys, drop the old table, rename the copy, then switch
 * foreign keys back on. Down removes the two TAB_SYSTEM columns and adds DeviceName back.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220923061311_AddTabSystem_DeviceName_Standort")]
    public partial class AddTabSystem_DeviceName_Standort : Migration
    {
        /// <summary>
        /// Applies the schema change, in the order given by the steps below.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both new columns are nullable, so existing TAB_SYSTEM rows get NULL and need no
            // default.
            migrationBuilder.AddColumn<string>(
                name: "DeviceNameZT",
                table: "TAB_SYSTEM",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "StandortZT",
                table: "TAB_SYSTEM",
                nullable: true);

            // Drop the column (we need to remove it from the table!!):
            migrationBuilder.CreateTable(
                name: "TAB_REGISTERDEVICE_NEW2",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    ServiceUrl = table.Column<string>(nullable: false),
                    DeviceAuthSecret = table.Column<string>(nullable: false),
                    MandantName = table.Column<string>(nullable: false),
                    IsActive_SendDataHubEvent = table.Column<bool>(nullable: false),
                    IsActive_GetDataFromManagement = table.Column<bool>(nullable: false),
                    ZkmTuercontrollerToken = table.Column<string>(nullable: true),
                    RegisterDeviceState = table.Column<int>(nullable: false, defaultValue: 0),
                    ZwmZeiterfassungsgeraetToken = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The key is given the old table's key name, so after the rename the rebuilt
                    // table carries the same constraint name as before.
                    table.PrimaryKey("PK_TAB_REGISTERDEVICE", x => x.ID);
                });

            // Copy data from old table to new one:
            migrationBuilder.Sql(
                @"INSERT INTO TAB_REGISTERDEVICE_NEW2 (ID,S_LASTCHANGE,S_LASTMODIFIER,S_COMMENT,
                                            S_MANDANTTOKEN,ServiceUrl,DeviceAuthSecret,MandantName,
                                            IsActive_SendDataHubEvent,IsActive_GetDataFromManagement,ZkmTuercontrollerToken,
                                            RegisterDeviceState,ZwmZeiterfassungsgeraetToken) 
                                    SELECT ID,S_LASTCHANGE,S_LASTMODIFIER,S_COMMENT,
                                            S_MANDANTTOKEN,ServiceUrl,DeviceAuthSecret,MandantName,
                                            IsActive_SendDataHubEvent,IsActive_GetDataFromManagement,ZkmTuercontrollerToken,
                                            RegisterDeviceState,ZwmZeiterfassungsgeraetToken 
                                        FROM TAB_REGISTERDEVICE;",
            suppressTransaction: false);

            // Drop the old table:
            migrationBuilder.Sql(@"PRAGMA foreign_keys=""0""", suppressTransaction: true);
            migrationBuilder.Sql("DROP TABLE TAB_REGISTERDEVICE", suppressTransaction: true);

            // Rename table:
            migrationBuilder.Sql("ALTER TABLE TAB_REGISTERDEVICE_NEW2 RENAME TO TAB_REGISTERDEVICE", suppressTransaction: true);
            // Enforcement comes back only once TAB_REGISTERDEVICE exists again under its usual
            // name.
            migrationBuilder.Sql(@"PRAGMA foreign_keys=""1""", suppressTransaction: true);
        }

        /// <summary>
        /// Reverts Up's column changes; it does not rebuild TAB_REGISTERDEVICE.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "DeviceNameZT",
                table: "TAB_SYSTEM");

            migrationBuilder.DropColumn(
                name: "StandortZT",
                table: "TAB_SYSTEM");

            // DeviceName comes back nullable, so the rows copied by Up can take it with no value.
            migrationBuilder.AddColumn<string>(
                name: "DeviceName",
                table: "TAB_REGISTERDEVICE",
                type: "TEXT",
                nullable: true);

        }
    }
}
