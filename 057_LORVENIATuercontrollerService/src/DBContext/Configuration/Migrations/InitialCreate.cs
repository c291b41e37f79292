/*
 * Reverses an EF Core schema migration: Down removes eighteen tables one at a time through
 * MigrationBuilder. Each DropTable call only adds an operation to the builder, and EF Core runs
 * those operations in the order they were added when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// EF Core calls this when the migration is reverted. Drop order matters because a
        /// relational database usually refuses to drop a table that another table's foreign key
        /// still references.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_EINGANGGERAETEDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_EINGANGPARAMETER");

            migrationBuilder.DropTable(
                name: "TAB_EINGANGPARAMETERDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_EINGANGPORTAKTION");

            migrationBuilder.DropTable(
                name: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_VERSCHLUESSELUNG_RSA");

            migrationBuilder.DropTable(
                name: "TAB_PARAMETERDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_EINGANG");

            migrationBuilder.DropTable(
                name: "TAB_GERAET");

            migrationBuilder.DropTable(
                name: "TAB_MODULPORTAKTIONDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_EINGANGPORTAKTIONDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_PORTAKTIONSETDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_PROFIL_TUERCONTROLLER");

            migrationBuilder.DropTable(
                name: "TAB_MODULPORTDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_PORTAKTIONDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_EINGANGDEFINITION");

            migrationBuilder.DropTable(
                name: "TAB_GERAETEDEFINITION");

            // Final drop. Tables that others may reference belong near the end of this sequence.
            migrationBuilder.DropTable(
                name: "TAB_HARDWAREDEFINITION");
        }
    }
}
