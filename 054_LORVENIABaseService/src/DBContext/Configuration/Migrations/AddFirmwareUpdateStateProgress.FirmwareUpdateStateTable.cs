/*
 * Defines an Entity Framework Core migration for DevicecontrollerConfigurationDBContext that adds
 * the FirmwareUpdateState table, which links each row to a transponder, a transponder device, a
 * device controller configuration and, optionally, a device. Up creates the table with its key and
 * foreign keys first, then adds the indexes, since each index refers to the new table's columns.
 * Down reverses it with a single table drop.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20260824103750_AddFirmwareUpdateStateProgress")]
    public partial class AddFirmwareUpdateStateProgress : Migration
    {

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // TransponderDeviceID, DevicecontrollerConfigurationID and TransponderID are required,
            // while DeviceID may be null. State and ExceptionOccured have defaults of 0 and false,
            // so an insert that omits them still succeeds. Dates are stored as TEXT and booleans
            // as INTEGER.
            migrationBuilder.CreateTable(
                name: "FirmwareUpdateState",
                columns: table => new
                {
                    FirmwareUpdateStateID = table.Column<string>(type: "TEXT", nullable: false),
                    LastModifyDate = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    LastModifyBy = table.Column<string>(type: "TEXT", nullable: true),
                    SwTransportAction = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    State = table.Column<int>(type: "INTEGER", nullable: false, defaultValue: 0),
                    ExceptionText = table.Column<string>(type: "TEXT", nullable: true),
                    ExceptionOccured = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    FirmwareUpdateCode = table.Column<string>(type: "TEXT", nullable: true),
                    TransponderDeviceID = table.Column<string>(type: "TEXT", nullable: false),
                    DevicecontrollerConfigurationID = table.Column<string>(type: "TEXT", nullable: false),
                    TransponderID = table.Column<string>(type: "TEXT", nullable: false),
                    DeviceID = table.Column<string>(type: "TEXT", nullable: true),
                    filename = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is a string that nothing in this table generates, so every insert
                    // must supply a unique FirmwareUpdateStateID.
                    table.PrimaryKey("PK_FirmwareUpdateState", x => x.FirmwareUpdateStateID);
                    // Unlike the other three keys, this one passes no delete action, so deleting a
                    // Device does not cascade to the rows that reference it.
                    table.ForeignKey(
                        name: "FK_FirmwareUpdateState_Device_DeviceID",
                        column: x => x.DeviceID,
                        principalTable: "Device",
                        principalColumn: "DeviceID");
                    // With Cascade, deleting a device controller configuration also deletes every
                    // firmware update state row that belongs to it.
                    table.ForeignKey(
                        name: "FK_FirmwareUpdateState_DevicecontrollerConfiguration_DevicecontrollerConfigurationID",
                        column: x => x.DevicecontrollerConfigurationID,
                        principalTable: "DevicecontrollerConfiguration",
                        principalColumn: "DevicecontrollerConfigurationID",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a Transponder removes its firmware update state rows in the same
                    // way.
                    table.ForeignKey(
                        name: "FK_FirmwareUpdateState_Transponder_TransponderID",
                        column: x => x.TransponderID,
                        principalTable: "Transponder",
                        principalColumn: "TransponderID",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a TransponderDevice removes its rows as well.
                    table.ForeignKey(
                        name: "FK_FirmwareUpdateState_TransponderDevice_TransponderDeviceID",
                        column: x => x.TransponderDeviceID,
                        principalTable: "TransponderDevice",
                        principalColumn: "TransponderDeviceID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the optional device link so that lookups and joins by DeviceID avoid a full
            // table scan.
            migrationBuilder.CreateIndex(
                name: "IX_FirmwareUpdateState_DeviceID",
                table: "FirmwareUpdateState",
                column: "DeviceID");

            // Indexes the configuration link, which helps both joins and the cascading deletes
            // from that table.
            migrationBuilder.CreateIndex(
                name: "IX_FirmwareUpdateState_DevicecontrollerConfigurationID",
                table: "FirmwareUpdateState",
                column: "DevicecontrollerConfigurationID");

            // Both columns are non-null, so the uniqueness always applies: a transponder device
            // may have rows with State 0 and State 1, but a second row with State 0 is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_FirmwareUpdateState_TransponderDeviceID_State",
                table: "FirmwareUpdateState",
                columns: new[] { "TransponderDeviceID", "State" },
                unique: true);

            // Indexes TransponderID for lookups and for cascades from Transponder.
            migrationBuilder.CreateIndex(
                name: "IX_FirmwareUpdateState_TransponderID",
                table: "FirmwareUpdateState",
                column: "TransponderID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, and every stored
            // firmware update state row is lost.
            migrationBuilder.DropTable(
                name: "FirmwareUpdateState");
        }
    }
}
