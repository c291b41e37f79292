/*
 * Seeds a configuration database, through an EF Core migration, with a new input definition and
 * the rows that hang off it: a parameter definition, two port actions, a device link, five input
 * port actions, four module port actions, three port action sets and their join rows. Up inserts
 * each referenced row before any row that points at it through a RefId column. Down deletes all 21
 * inserted rows by primary key in roughly the reverse order. Several keys referenced here, such as
 * port actions 0101, 0108 and 0017, the device definition and the module port definitions, are
 * neither inserted nor deleted by this migration.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210216151235_EingangDef_and_EingangPara_Programmierstation")]
    public partial class EingangDef_and_EingangPara_Programmierstation : Migration
    {
        /// <summary>
        /// Inserts happen in dependency order: the input definition, parameter definition and port
        /// action definitions come first, then the link tables that refer to them, and the port
        /// action set join rows last, because each of those references both an input port action
        /// and a set inserted just before it. Each InsertData call maps its values array to its
        /// columns array by position, so both arrays must keep the same order and length when a
        /// column is added or moved.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
            {
                #region Eingangsdefinition
                // BL_Type holds an assembly-qualified type name in "namespace.type, assembly"
                // form. This row's ID is the key that the device link, the input port actions and
                // the port action sets below use in RefIdEingangDefinition. DateTime.Parse on a
                // date-only string yields midnight with DateTimeKind.Unspecified.
                migrationBuilder.InsertData(
                    table: "TAB_EINGANGDEFINITION",
                    columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                    values: new object[] { new Guid("e0600000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Programmierstation, LORVENIA.Tuercontroller.EingangAdapters", null, DateTime.Parse("2021-02-04"), "EingangDefinitionSeedData", null, "Programmierstation", 6 });
                #endregion

                #region Eingangsparameterdefinition
            // Parameter definition number 4 is seeded with ValueMin, ValueMax, ValueStandard and
            // ValueTyp all 0. Its column order differs from the other tables, with S_COMMENT
            // second, so the values list follows that order.
            migrationBuilder.InsertData(
                table: "TAB_PARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "IsActivable", "IsActiveStandard", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "ValueMax", "ValueMin", "ValueStandard", "ValueTyp" },
                values: new object[] { new Guid("00000000-0004-0000-bbbb-000000000000"), null, true, false, DateTime.Parse("2020-02-17"), "ParameterDefinitionSeedData", null, "Programmierstation", 4, 0, 0, 0, 0 });
            #endregion

            #region Portaktionsdefinition
            // Port action 205 is the RefIdPortaktionDefinition of input port action
            // e0600000-0205-… and of module port actions da000001-0205-… and da000004-0205-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0205-0000-5000-000000000000"), null, DateTime.Parse("2020-02-17"), "PortaktionDefinitionSeedData", null, "Karte schreiben erfolgreich signalisieren (Sequenz)", 205 });
            // Port action 208 is used the same way as 205, by input port action e0600000-0208-…
            // and by module port actions da000002-0208-… and da000004-0208-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0208-0000-5000-000000000000"), null, DateTime.Parse("2020-02-17"), "PortaktionDefinitionSeedData", null, "Karte schreiben fehlgeschlagen signalisieren (Sequenz)", 208 });
            #endregion

            #region Eingangsgeraete
            // Links the new input definition to device definition da000fff-…, a row this migration
            // neither inserts nor deletes. Unlike most rows here, S_COMMENT carries a label
            // instead of null.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0600000-eedd-da00-0000-000000000001"), "Wandleser", DateTime.Parse("2021-02-04"), "EingangGeraeteDefinitionSeedData", null, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("da000fff-ffff-0000-1000-000000000000") });
            #endregion

            #region Eingangsparameter
            // Ties parameter definition 4, inserted above, to an input definition through
            // RefIdParameterDefinition. Down removes this link before it removes the parameter
            // definition itself.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0100000-0000-0000-bbbb-000000000004"), null, DateTime.Parse("2020-02-17"), "EingangParameterDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("00000000-0004-0000-bbbb-000000000000") });
            #endregion

            #region Eingangsportaktionen
            // Five input port actions follow, one for each port action that the new input uses.
            // Sortierung (10 here, then 80, 100, 30 and 40) sets their order independently of
            // insert order, so sorted they run 0101, 0205, 0208, 0108, 0017. This is the only one
            // of the five with MinAnzahl 1; the others have MinAnzahl 0.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0101-0000-6000-000000000000"), 1, "Standardeingang Ausweis lesen", DateTime.Parse("2021-02-04"), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });
            // Refers to port action 0108, which this migration does not insert. The range is
            // MinAnzahl 0 to MaxAnzahl 1, with Sortierung 80.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0108-0000-6000-000000000000"), 1, "Programmierstation Sabotageport Wandleser überwachen", DateTime.Parse("2021-02-04"), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000"), 80 });
            // Port action 0017 is also not inserted here. AutomappingAnzahl and MaxAnzahl are 2
            // and MinAnzahl is 0. Sortierung 100 puts it last, and it is the input port action
            // that the join row for set Nr 3 references.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0017-0000-6000-000000000000"), 2, "Programmierstation Alarm signalisieren (Seq)", DateTime.Parse("2021-02-04"), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000"), 100 });
            // Uses port action 205 from above. Sortierung 30 places it after the 0101 row (10) and
            // before the 208 row (40). Join row e0600000-0205-0008-… later puts it into set Nr 8.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0205-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", DateTime.Parse("2021-02-04"), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000"), 30 });
            // Counterpart of the previous row for port action 208, with the same counts and
            // Sortierung 40. The last join row puts it into set Nr 9.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0208-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED", DateTime.Parse("2021-02-04"), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000"), 40 });
            #endregion

            #region Eingangsmodulportaktionen
            // Four module port actions attach port actions 205 and 208 to module ports, two rows
            // each, through RefIdModulPortDefinition. All four share DauerMin 1, DauerMax 6,
            // DauerTyp 3 and ModulAktionTyp 1. The module port rows they reference are not created
            // by this migration.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000001-0205-0000-9000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)", 6, 1, 1, 3, DateTime.Parse("2020-02-17"), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });
            // Module port da000004-ffff-… serves port action 205 here and port action 208 in the
            // last module row. The other port differs per action: da000001 for 205 and da000002
            // for 208.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0205-0000-9000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Hupe)", 6, 1, 1, 3, DateTime.Parse("2020-02-17"), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });
            // For port action 208, DauerStandard is 3 rather than 1. It still lies inside the
            // DauerMin 1 to DauerMax 6 range that all four rows share.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0208-0000-9000-000000000000"), "Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)", 6, 1, 3, 3, DateTime.Parse("2020-02-17"), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000") });
            // Second module port for 208, with the same duration values as the previous row. It
            // shares module port da000004 with the 205 row above.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0208-0000-9000-000000000000"), "Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)", 6, 1, 3, 3, DateTime.Parse("2020-02-17"), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000") });
            #endregion

            #region Portaktionssetdefinition
            // Each port action set has its own Nr (8, 9 and 3), and all three point at the new
            // input definition. They must exist before the join rows below reference them by
            // RefIdPortaktionsetDefinition.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0600000-ffff-0008-7000-000000000000"), null, DateTime.Parse("2021-02-04"), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben erfolgreich", 8, new Guid("e0600000-0000-0000-4000-000000000000") });
            // Set Nr 9 is paired with set Nr 8 in the same way that port action 208 is paired with
            // 205. It is joined below to input port action e0600000-0208-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0600000-ffff-0009-7000-000000000000"), null, DateTime.Parse("2021-02-04"), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben fehlgeschlagen", 9, new Guid("e0600000-0000-0000-4000-000000000000") });
            // Set Nr 3 is joined below to the input port action for port action 0017
            // (e0600000-0017-…).
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0600000-ffff-0003-7000-000000000000"), null, DateTime.Parse("2021-02-04"), "PortaktionsetDefinitionSeedData", null, "Alarm signalisieren ein", 3, new Guid("e0600000-0000-0000-4000-000000000000") });
            // Each join row ties one input port action inserted above to one set inserted above.
            // Because the join rows come last, both referenced keys already exist when they are
            // written. This one ties e0600000-0017-… to set e0600000-ffff-0003-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0600000-0017-0003-8000-000000000000"), "Alarm (Seq) signalisieren", DateTime.Parse("2021-02-04"), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0600000-0017-0000-6000-000000000000"), new Guid("e0600000-ffff-0003-7000-000000000000") });
            // Places the input port action for port action 205 into set Nr 8.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0600000-0205-0008-8000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x", DateTime.Parse("2021-02-04"), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0600000-0205-0000-6000-000000000000"), new Guid("e0600000-ffff-0008-7000-000000000000") });
            // Places the input port action for port action 208 into set Nr 9. This is the last
            // insert, and Down removes the three join rows before the sets and input port actions
            // they name.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0600000-0208-0009-8000-000000000000"), "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x", DateTime.Parse("2021-02-04"), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0600000-0208-0000-6000-000000000000"), new Guid("e0600000-ffff-0009-7000-000000000000") });
            #endregion
        }

#pragma warning disable CA1325 // Mitglieder als Konstanten markieren
        protected override void Down(MigrationBuilder migrationBuilder)
#pragma warning restore CA1325 // Mitglieder als Konstanten markieren
        {
            #region Eingangsgeraete
            // The device link goes first because it references the input definition, which is
            // deleted near the end.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-eedd-da00-0000-000000000001"));
            #endregion
            #region Eingangsparameter
            // Removed before the parameter definition it references, which is deleted further
            // down.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0000-0000-bbbb-000000000004"));
            #endregion

            #region Eingangsportaktionsdefinition
            // Input port actions 0101 and 0108 appear in no join row, so they can go right away.
            // The other three wait until the join rows are gone.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0101-0000-6000-000000000000"));
            // Port action 0108 itself is left in place, since Up did not create it.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0108-0000-6000-000000000000"));
            #endregion

            #region Modulportaktionsdefinition
            // Module port actions reference port actions 205 and 208, so all four must go before
            // those two definitions are deleted at the end. The module port rows they point at are
            // left untouched.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000001-0205-0000-9000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000002-0208-0000-9000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000004-0205-0000-9000-000000000000"));
            // Last of the four module rows. None of them references another, so their order within
            // this group does not matter.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000004-0208-0000-9000-000000000000"));
            #endregion

            #region Portaktionsetportaktionen
            // Join rows reference both input port actions and sets, so they are cleared before
            // either of those groups.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0017-0003-8000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0008-8000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0208-0009-8000-000000000000"));
            #endregion

            #region Eingangsportaktionsdefinition
            // With the join rows gone, the input port actions for 0017, 205 and 208 can be
            // removed. Port action 0017 itself stays.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0017-0000-6000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0000-6000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0208-0000-6000-000000000000"));
            #endregion

            #region Eingangparameterdefinition
            // The parameter definition is deleted only after its link row above, which referenced
            // it through RefIdParameterDefinition.
            migrationBuilder.DeleteData(
                table: "TAB_PARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("00000000-0004-0000-bbbb-000000000000"));
            #endregion

            #region Portaktionsetdefinition
            // Sets go after the join rows that referenced them and before the input definition
            // they reference.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-ffff-0003-7000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-ffff-0008-7000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-ffff-0009-7000-000000000000"));
            #endregion

            #region Eingangsdefinition
            // The input definition goes after every row in this migration that referenced it: the
            // device link, the input port actions and the sets.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0000-0000-4000-000000000000"));
            #endregion

            #region Portaktionsdefinition
            // Port actions 205 and 208 go last, after the input port action and module port action
            // rows that referenced them.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"));
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0208-0000-5000-000000000000"));
            #endregion
        }
    }
}
