/*
 * Rewrites seeded definition rows so that the successful transponder-write signal is described by
 * a duration instead of a sequence. Up sets new values on two TAB_MODULPORTAKTIONDEFINITION rows
 * and renames one TAB_PORTAKTIONDEFINITION row. Down writes back the previous values for the same
 * three rows and columns. Rows are addressed by fixed GUID keys, not by name.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220609115414_DordalixSchreibenSuccess")]
    public partial class DordalixSchreibenSuccess : Migration
    {
        /// <summary>
        /// Moves both module rows from DauerTyp 3, DauerStandard 1, DauerMax 6 to DauerTyp 1,
        /// DauerStandard 3, DauerMax 255, so the default stays within the maximum in both states.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Columns and values pair by position: S_COMMENT gets the text, then DauerMax 255,
            // DauerStandard 3, DauerTyp 1.
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000001-0205-0000-9000-000000000000"),
                columns: new[] { "S_COMMENT", "DauerMax", "DauerStandard", "DauerTyp" },
                values: new object[] { "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 3, 1 });

            // Gives the VoxioLeser row the same numbers so both reader definitions stay aligned.
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100001-0205-0000-9000-000000000000"),
                columns: new[] { "S_COMMENT", "DauerMax", "DauerStandard", "DauerTyp" },
                values: new object[] { "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 3, 1 });

            // This single-column form changes only Name, matching the (Zeitdauer) wording of the
            // module rows.
            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                column: "Name",
                value: "Karte schreiben erfolgreich signalisieren (Zeitdauer)");
        }

        /// <summary>
        /// Restores exactly what Up overwrote. If Up's values change, these must still hold the
        /// prior state, or a rollback leaves the rows altered.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000001-0205-0000-9000-000000000000"),
                columns: new[] { "S_COMMENT", "DauerMax", "DauerStandard", "DauerTyp" },
                values: new object[] { "Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)", 6, 1, 3 });

            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100001-0205-0000-9000-000000000000"),
                columns: new[] { "S_COMMENT", "DauerMax", "DauerStandard", "DauerTyp" },
                values: new object[] { "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)", 6, 1, 3 });

            // Returns the label to its (Sequenz) wording.
            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                column: "Name",
                value: "Karte schreiben erfolgreich signalisieren (Sequenz)");
        }
    }
}
