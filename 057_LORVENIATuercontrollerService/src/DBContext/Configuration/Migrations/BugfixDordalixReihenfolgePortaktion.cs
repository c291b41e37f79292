/*
 * Rewrites seeded rows in the configuration database through EF Core's
 * MigrationBuilder.UpdateData, changing one column per call and matching each row by its ID. Up
 * gives four input port action definitions new Sortierung values and exchanges the Nr values 205
 * and 206 between two port action definitions. Down writes back the values those rows held before
 * Up ran, in the same order of statements. Only the listed rows and columns are touched.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220610045926_BugfixDordalixReihenfolgePortaktion")]
    public partial class BugfixDordalixReihenfolgePortaktion : Migration
    {
        /// <summary>
        /// Sets Sortierung of the rows keyed 0205, 0206, 0208 and 0209 to 20, 30, 50 and 60. Before
        /// this migration, 0206 and 0208 both held 40, so neither came first by that column alone.
        /// After it, the four rows sort in the order of their IDs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0000-6000-000000000000"),
                column: "Sortierung",
                value: 20);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0206-0000-6000-000000000000"),
                column: "Sortierung",
                value: 30);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0208-0000-6000-000000000000"),
                column: "Sortierung",
                value: 50);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0209-0000-6000-000000000000"),
                column: "Sortierung",
                value: 60);

            // Gives each of the two port action rows the Nr that matches the second group of its
            // ID, 205 or 206, so the previously crossed numbers are exchanged. After this first
            // statement, both rows hold 205 until the next statement runs.
            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                column: "Nr",
                value: 205);

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0206-0000-5000-000000000000"),
                column: "Nr",
                value: 206);
        }

        /// <summary>
        /// Reverts Up by writing back Sortierung values 30, 40, 40 and 110, which restores the tie
        /// between 0206 and 0208.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0000-6000-000000000000"),
                column: "Sortierung",
                value: 30);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0206-0000-6000-000000000000"),
                column: "Sortierung",
                value: 40);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0208-0000-6000-000000000000"),
                column: "Sortierung",
                value: 40);

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0209-0000-6000-000000000000"),
                column: "Sortierung",
                value: 110);

            // Crosses Nr back, so the 0205 row gets 206 and the 0206 row gets 205. As in Up, both
            // rows briefly hold 206 between the two statements.
            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                column: "Nr",
                value: 206);

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0206-0000-5000-000000000000"),
                column: "Nr",
                value: 205);
        }
    }
}
