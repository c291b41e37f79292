/*
 * Adds two nullable columns to the device definition table, then seeds one device definition with
 * its two input links, four ports and ten port actions. Up inserts rows so that each referenced
 * row exists before the rows that point at it: first the device, then the links and ports that
 * name its ID, then the actions that name the port IDs. Down walks the same chain backwards and
 * drops the two columns last. Every seeded row has a fixed Guid key, the same change date, the
 * migration name as S_LASTMODIFIER and a null S_MANDANTTOKEN. Down finds rows only by those Guids,
 * so the IDs in Up and Down must stay identical.
 */
using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20201002104622_AddSeedDataTCK11")]
    public partial class AddSeedDataTCK11 : Migration
    {
        /// <summary>
        /// Runs its steps strictly in order and returns nothing. Since every ID is a fixed Guid and
        /// Down deletes by the ID key column, an ID that already exists in its table makes that
        /// insert fail.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The model of this migration gives the device definitions a default address and a
            // fixed-address flag; the row below is the first to fill them.
            migrationBuilder.AddColumn<bool>(
                name: "IstAdresseFest",
                table: "TAB_GERAETEDEFINITION",
                type: "INTEGER",
                nullable: true);

            // Neither added column has a default, so rows already in TAB_GERAETEDEFINITION get
            // null in both. Code reading these columns has to cope with null as well as with the
            // values seeded below. The bool column is stored as INTEGER and the address as TEXT.
            migrationBuilder.AddColumn<string>(
                name: "StandardAdresse",
                table: "TAB_GERAETEDEFINITION",
                type: "TEXT",
                nullable: true);

            // The values array matches the columns array by position, so StandardAdresse gets
            // "2.0" and IstAdresseFest gets true because both sit last in both arrays. Adding a
            // column means adding it at the same index in both. The row also sets GeraeteTyp 1, Nr
            // 5 and Sortierung 2. This migration does not insert the hardware definition row it
            // points to through RefIdHardwareDefinition.
            migrationBuilder.InsertData(
                table: "TAB_GERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "GeraeteTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdHardwareDefinition", "Sortierung", "StandardAdresse", "IstAdresseFest" },
                values: new object[] { new Guid("da200fff-ffff-0000-1000-000000000000"), null, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, "I/O-Box Onboard", 5, new Guid("a4850000-0000-0000-0000-000000000000"), 2, "2.0", true });

            // Links the device to an input definition through RefIdGeraeteDefinition. That column
            // holds the Guid of the device row inserted just above, so this insert comes after it.
            // S_COMMENT repeats the device name instead of describing the link.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0100000-eedd-da20-0000-000000000001"), "I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("da200fff-ffff-0000-1000-000000000000") });

            // The second input link for the same device. It differs from the first only in its own
            // ID and in RefIdEingangDefinition. Down removes this one before the first.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0300000-eedd-da20-0000-000000000004"), "I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("da200fff-ffff-0000-1000-000000000000") });

            // The first of four ports on the device. The ports carry PortNr 22, 21, 11 and 12 and
            // are inserted in that order. The action comments below name ports by these numbers,
            // but the actions join to a port only through its Guid. Changing a PortNr therefore
            // leaves those comments stale without breaking any link.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("91b11839-9e98-4823-853f-da78f55ac89b"), "Dig. Eingang 2 an I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, "Digitaler Eingang 2 ST1 (6,7) Onboard", 22, new Guid("da200fff-ffff-0000-1000-000000000000") });

            // Port 21, the second digital input. It is the target of the two monitoring actions
            // inserted further down.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("a7e0ef2a-2ced-4c51-8dba-12ead0f6ded2"), "Dig. Eingang 1 an I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, "Digitaler Eingang 1 ST2 (6,7) Onboard", 21, new Guid("da200fff-ffff-0000-1000-000000000000") });

            // Port 11, the first relay output. Its Guid is referenced by the next two action rows,
            // which must keep pointing at this exact ID.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("740517db-48d8-4c7e-bd8c-ee6bbc0f6832"), "Dig. Ausgang 1 an I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, "Relais 1 ST1 (1-3) Onboard", 11, new Guid("da200fff-ffff-0000-1000-000000000000") });

            // Port 12, the second relay output. It carries five of the ten actions, more than any
            // other port.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), "Dig. Ausgang 2 an I/O-Box Onboard", new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, "Relais 2 ST2 (1-3) Onboard", 12, new Guid("da200fff-ffff-0000-1000-000000000000") });

            // Each action row joins a port, through RefIdModulPortDefinition, to a port action
            // definition, through RefIdPortaktionDefinition. This migration does not insert the
            // action definitions. All ten rows set ModulAktionTyp 0. This one also has DauerTyp 0
            // and zero for all three durations.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("e55da05a-229a-4acd-b4f1-3a3c4f275004"), "I/O-Box Onboard Port 11 Türrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("740517db-48d8-4c7e-bd8c-ee6bbc0f6832"), new Guid("ffffffff-0003-0000-5000-000000000000") });

            // The only action with non-zero duration bounds: DauerMin 1, DauerMax 255 and
            // DauerStandard 5. The default of 5 lies inside the 1–255 range. Changing one of the
            // three values needs a check that the default still falls between the min and max.
            // DauerTyp is 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("2562443a-b00f-46ee-8e3d-4cd212323783"), "I/O-Box Onboard Port 11 Türrelais schalten (Zeit)", 255, 1, 5, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("740517db-48d8-4c7e-bd8c-ee6bbc0f6832"), new Guid("ffffffff-0001-0000-5000-000000000000") });

            // The first of the port 12 actions. Like rows 79, 84 and 109, it has DauerTyp 1 but
            // zero for min, max and default. That differs from the port 11 timed action above,
            // which has real bounds.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("37029adf-67ff-488b-b6d7-dc52c6b887f3"), "I/O-Box Onboard Port 12 TuerOffenAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), new Guid("ffffffff-0010-0000-5000-000000000000") });

            // Identical to the previous row except for its own ID, its comment and the action
            // definition it references.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("c6f2e2bc-4860-4f8c-bc0f-e0a2fc0b1d24"), "I/O-Box Onboard Port 12 SabotageAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), new Guid("ffffffff-0013-0000-5000-000000000000") });

            // Another port 12 action with DauerTyp 1 and all durations at zero.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("18ec4002-157b-4780-afb6-8b8d991a2779"), "I/O-Box Onboard Port 12 Port schalten (Zeit)", 0, 0, 0, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), new Guid("ffffffff-0019-0000-5000-000000000000") });

            // The only action on port 22. It has DauerTyp 0 and all durations at zero, like the
            // other input actions.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("9d19b48b-572c-43b0-8c85-257b005222a7"), "I/O-Box Onboard Port 22 Taster überwachen", 0, 0, 0, 0, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("91b11839-9e98-4823-853f-da78f55ac89b"), new Guid("ffffffff-0106-0000-5000-000000000000") });

            // Port 21 gets two actions, this one and the next. Both use DauerTyp 0 and zero
            // durations and differ only in the action definition they reference.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("1091250d-a8e2-4900-8590-40c597cb286a"), "I/O-Box Onboard Port 21 EMA Status ueberwachen", 0, 0, 0, 0, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("a7e0ef2a-2ced-4c51-8dba-12ead0f6ded2"), new Guid("ffffffff-0302-0000-5000-000000000000") });

            // The second port 21 action. It points at the same port Guid as the previous row.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("3ac2a653-6a0b-4e0c-a0f5-e8084525c2af"), "I/O-Box Onboard Port 21 Türrückmelder überwachen", 0, 0, 0, 0, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("a7e0ef2a-2ced-4c51-8dba-12ead0f6ded2"), new Guid("ffffffff-0102-0000-5000-000000000000") });

            // The only row with DauerTyp 3; its durations stay at zero.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("a774ae20-f1f8-45cb-92af-674d09ae4a5c"), "I/O-Box Onboard Port 12 Port schalten (Seq)", 0, 0, 0, 3, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), new Guid("ffffffff-0020-0000-5000-000000000000") });

            // The fifth and last action on port 12. Down deletes it at the end of the action
            // block.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("f0eccc41-e023-45cb-b3e4-6a1099869eba"), "I/O-Box Onboard Port 12 Alarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 10, 2, 0, 0, 0, 0, DateTimeKind.Unspecified), "AddSeedDataTCK11", null, 0, new Guid("b86d7c03-67f7-4764-8186-101e402082d1"), new Guid("ffffffff-0016-0000-5000-000000000000") });
        }

        /// <summary>
        /// Reverses Up, deleting every seeded row by its primary key only. A seeded row is removed
        /// even if its other values were edited after Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The ten action deletes match the ten action inserts. None of these rows references
            // another action, so their order among themselves does not matter, but all must run
            // before the port deletes.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e55da05a-229a-4acd-b4f1-3a3c4f275004"));

            // Removes the timed relay action on port 11, the one with bounds 1–255.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("2562443a-b00f-46ee-8e3d-4cd212323783"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("37029adf-67ff-488b-b6d7-dc52c6b887f3"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("c6f2e2bc-4860-4f8c-bc0f-e0a2fc0b1d24"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("18ec4002-157b-4780-afb6-8b8d991a2779"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("9d19b48b-572c-43b0-8c85-257b005222a7"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("1091250d-a8e2-4900-8590-40c597cb286a"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("3ac2a653-6a0b-4e0c-a0f5-e8084525c2af"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("a774ae20-f1f8-45cb-92af-674d09ae4a5c"));

            // This is the last action delete; after it, no seeded action references any of the
            // four ports.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("f0eccc41-e023-45cb-b3e4-6a1099869eba"));

            // Ports are removed only after all ten port actions are gone. Those actions point at
            // these IDs through RefIdModulPortDefinition.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("91b11839-9e98-4823-853f-da78f55ac89b"));

            // Removes port 21. Its two monitoring actions were deleted above.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("a7e0ef2a-2ced-4c51-8dba-12ead0f6ded2"));

            // Removes port 11, whose two actions were deleted above.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("740517db-48d8-4c7e-bd8c-ee6bbc0f6832"));

            // Removes port 12, the last port. After this, no seeded port references the device row
            // through RefIdGeraeteDefinition.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("b86d7c03-67f7-4764-8186-101e402082d1"));

            // The input links also reference the device through RefIdGeraeteDefinition, so they go
            // before the device row. They are removed in the reverse of their insert order.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-eedd-da20-0000-000000000004"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-eedd-da20-0000-000000000001"));

            // The device row goes only after its ports and input links, the rows this migration
            // attached to it.
            migrationBuilder.DeleteData(
                table: "TAB_GERAETEDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da200fff-ffff-0000-1000-000000000000"));

            // The columns are dropped only after the seeded device row is deleted. Dropping a
            // column removes its values from every remaining row, including any other row that set
            // an address or the fixed flag.
            migrationBuilder.DropColumn(
                name: "IstAdresseFest",
                table: "TAB_GERAETEDEFINITION");

            // Neither dropped column depends on the other, so the order of these two drops does
            // not matter.
            migrationBuilder.DropColumn(
                name: "StandardAdresse",
                table: "TAB_GERAETEDEFINITION");
        }
    }
}
