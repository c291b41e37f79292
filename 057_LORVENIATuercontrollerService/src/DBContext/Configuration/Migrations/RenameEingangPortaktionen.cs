/*
 * Rewrites the S_COMMENT text of seven rows in TAB_EINGANGPORTAKTIONDEFINITION, each picked by its
 * ID key, without touching the schema or any other column. EF Core finds the class through the
 * Migration attribute and ties it to TuercontrollerConfigurationDBContext through the DbContext
 * attribute. It runs Up when the migration is applied and Down when it is reverted. Down writes
 * back the earlier texts for exactly the same seven keys, so the two methods must keep the same
 * key list to stay reversible.
 */
using System;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// Migration RenameEingangPortaktionen
    /// </summary>
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220609062022_RenameEingangPortaktionen")]
    public partial class RenameEingangPortaktionen : Migration
    {
        /// <summary>
        /// Up
        /// </summary>
        /// <param name="migrationBuilder"></param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each UpdateData call becomes one UPDATE that matches the row on ID and sets only
            // S_COMMENT. This key and the next two change their prefix from Programmierstation to
            // Standardeingang, while the rest of the text, such as the (Seq) and 1xHupe, 1xLED
            // part, stays word for word.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0208-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED");

            // The signal type named in brackets differs per row: here it is (Zeitdauer), while the
            // two rows before use (Seq). Only the prefix of this text changes.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0209-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Standardeingang Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED");

            // These three keys get the same texts as the three before, apart from the EMApassiv
            // prefix, so after Up each pair can be told apart by its comment.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0208-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0209-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "EMApassiv Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED");

            // This row moves the other way, from Standardeingang to Programmierstation, so the
            // programming-station label ends up on the read action only.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0101-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Ausweis lesen");
        }

        /// <summary>
        /// Down
        /// </summary>
        /// <param name="migrationBuilder"></param>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down sets every text back to its value before Up ran. For example, this key goes
            // from Standardeingang Transponder-Schreiben erfolgreich… back to Programmierstation
            // Transponder-Schreiben erfolgreich….
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0208-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0209-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED");

            // After Down, this key holds the same text as the first key in Down, and the next two
            // keys match the second and third. The paired rows then cannot be told apart by their
            // comment.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0208-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED");

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0209-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED");

            // This restores the Standardeingang label that Up replaced. Down thus undoes all seven
            // changes from Up and leaves no row changed by only one of the two methods.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0101-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Standardeingang Ausweis lesen");
        }
    }
}
