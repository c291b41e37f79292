/*
 * Seed-data migration that moves monitoring of the I/O-box sabotage contact on RS485 port 25 from
 * an existing port action to a new one named "Sabotage2 überwachen". Up removes the old module
 * port action row, lowers two existing input port action rows to MaxAnzahl 1, then inserts the new
 * port action and three rows linked to it through RefIdPortaktionDefinition. Down undoes each step
 * in reverse dependency order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20200220154058_AddExtraIOBoxPortaktionUeberwacheSabotag2")]
    public partial class AddExtraIOBoxPortaktionUeberwacheSabotag2 : Migration
    {
        /// <summary>
        /// The parent port action is inserted before the three rows that carry its ID in
        /// RefIdPortaktionDefinition, so any foreign key on that column is already satisfied when
        /// they arrive.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Down re-creates this row with identical values and RefIdPortaktionDefinition
            // ffffffff-0108-0000-5000-000000000000. That shows port 25 was linked to the older
            // port action, which the new row inserted at the end of Up replaces.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("d0200025-0108-0000-9000-000000000000"));

            // Down sets this row back to MaxAnzahl 2 with a comment naming both sabotage ports.
            // Here it is narrowed to one input and the comment names only the wall reader.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0108-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "Standardeingang Sabotageport Wandleser überwachen", 1 });

            // This is the same narrowing as above, applied to the EMApassiv row, from 2 to 1.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0108-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "EMApassiv Sabotageport Wandleser überwachen", 1 });

            // This is the parent row the following inserts point to. Nr is 109, and S_COMMENT and
            // S_MANDANTTOKEN are left null.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0109-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Sabotage2 überwachen", 109 });

            // This links the input definition e0100000-0000-0000-4000-000000000000 to the new port
            // action. MinAnzahl 0 and MaxAnzahl 1 allow zero or one input, and AutomappingAnzahl
            // is 0.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0109-0000-6000-000000000000"), 0, "Standardeingang Sabotageport IOBox überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0109-0000-5000-000000000000"), 82 });

            // This links the input definition e0300000-0000-0000-4000-000000000000 in the same
            // way, with the same limits and the same Sortierung value of 82.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0109-0000-6000-000000000000"), 0, "Standardeingang Sabotageport IOBox überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0109-0000-5000-000000000000"), 82 });

            // Port definition d0200025-ffff-0000-3000-000000000000 gets a new module port action
            // under the new parent. It keeps the deleted row's comment, and all four duration
            // fields are 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200025-0109-0000-9000-000000000000"), "I/O-Box RS485 Port 25 Sabotagekontakt überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200025-ffff-0000-3000-000000000000"), new Guid("ffffffff-0109-0000-5000-000000000000") });
        }

        /// <summary>
        /// Rows that reference the new port action are deleted first, the parent last, and then the
        /// pre-Up state is restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0109-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0109-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("d0200025-0109-0000-9000-000000000000"));

            // This delete must follow the three deletes above, because each of those rows
            // referenced this ID.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0109-0000-5000-000000000000"));

            // This restores MaxAnzahl 2 and the two-port comment that Up replaced.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0108-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "Standardeingang Sabotageports überwachen", 2 });

            // This restores the EMApassiv row the same way.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0108-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "EMApassiv Sabotageports überwachen", 2 });

            // This re-inserts the row Up deleted, with its original ID, pointing at the older port
            // action ffffffff-0108-0000-5000-000000000000.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200025-0108-0000-9000-000000000000"), "I/O-Box RS485 Port 25 Sabotagekontakt überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200025-ffff-0000-3000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000") });
        }
    }
}
