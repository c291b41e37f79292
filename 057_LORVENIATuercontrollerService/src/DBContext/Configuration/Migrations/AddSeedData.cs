/*
 * Seeds the configuration tables with fixed definition rows through an Entity Framework Core
 * migration whose Up method makes one InsertData call per row. The rows form a reference graph
 * built only from hand-written Guids repeated in RefId columns. Five Eingang definitions receive
 * parameters, Portaktion entries with count limits and Sortierung, Portaktionset groupings and
 * Geraete links. Geraete definitions in turn own module ports whose Portaktion rows add duration
 * limits. Because references are plain Guid copies, every parent row is inserted before the rows
 * that name it, and changing one Guid means changing each place it recurs. All rows share one
 * fixed S_LASTCHANGE with DateTimeKind.Unspecified, a per-table S_LASTMODIFIER label and a null
 * S_MANDANTTOKEN.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20200217142033_AddSeedData")]
    public partial class AddSeedData : Migration
    {
        /// <summary>
        /// EF Core runs Up when this migration is applied and records the ID from the Migration
        /// attribute in its history table, so a database that already applied it never sees later
        /// edits to these rows. The operations run in the order written, which keeps every
        /// referenced row ahead of the row that references it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Begins the TAB_EINGANGDEFINITION rows with Nr 1. Its Guid
            // e0100000-0000-0000-4000-000000000000 is repeated as RefIdEingangDefinition in the
            // parameter, Portaktion, Portaktionset and Geraete link rows below, so renaming it
            // means editing all of them. BL_Type holds a type name in the "Namespace.Type,
            // Assembly" form that Type.GetType accepts; any lookup by this string stops resolving
            // if the class or assembly is renamed.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGDEFINITION",
                columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("e0100000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter, LORVENIA.Tuercontroller.EingangAdapters", null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangDefinitionSeedData", null, "Standard", 1 });

            // Nr 2, Guid first group e0200000. That group recurs as the leading group of IDs
            // belonging to this Eingang, for example e0200000-0101-0000-6000 for its Ausweis lesen
            // entry. BL_Type names a different class in the same assembly as Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGDEFINITION",
                columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("e0200000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_ElektrSchliesszyl, LORVENIA.Tuercontroller.EingangAdapters", null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangDefinitionSeedData", null, "Elektronischer Schließzylinder", 2 });

            // Nr 3. In every Eingang row the fourth Guid group is 4000 and the last group is all
            // zeros, so only the first group (e0100000 to e0500000) tells the five rows apart. A
            // new row must therefore vary that first group to stay distinct.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGDEFINITION",
                columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("e0300000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMApassiv, LORVENIA.Tuercontroller.EingangAdapters", null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangDefinitionSeedData", null, "EMA passiv", 3 });

            // Nr 4. No TAB_EINGANGPARAMETERDEFINITION row below references this Guid, so this
            // migration links no ParameterDefinition to it. It is linked to devices d0200fff and
            // da000fff and owns Portaktionset Nr 2, 5 and 7.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGDEFINITION",
                columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("e0400000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMAaktiv, LORVENIA.Tuercontroller.EingangAdapters", null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangDefinitionSeedData", null, "EMA aktiv", 4 });

            // Nr 5, the last Eingang row. Across the five rows Nr runs 1 to 5 without gaps and
            // matches the second digit of each Guid's first group, for example e0500000 for Nr 5,
            // a pattern a sixth row would have to follow to keep its children's IDs readable.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGDEFINITION",
                columns: new[] { "ID", "BL_Type", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("e0500000-0000-0000-4000-000000000000"), "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Fahrstuhl, LORVENIA.Tuercontroller.EingangAdapters", null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangDefinitionSeedData", null, "Fahrstuhl", 5 });

            // The only TAB_HARDWAREDEFINITION row. All four TAB_GERAETEDEFINITION rows further
            // down point at its Guid a4850000-0000-0000-0000-000000000000 through
            // RefIdHardwareDefinition, which is why it is inserted before them. HAL_Type uses the
            // same assembly-qualified type-name form as BL_Type.
            migrationBuilder.InsertData(
                table: "TAB_HARDWAREDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "HAL_Type", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name" },
                values: new object[] { new Guid("a4850000-0000-0000-0000-000000000000"), "RS485 an Bus direkt am TC", "LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485, LORVENIA.Tuercontroller.HardwareAdapter.RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "HardwareDefinitionSeedData", null, "RS485" });

            // Parameter Nr 1 with ValueMin 0, ValueMax 600 and ValueStandard 0, so its default
            // sits on the lower bound. It is the only parameter row with IsActivable false and
            // IsActiveStandard true; Nr 2 and Nr 3 have the reverse pair. In all three parameter
            // Guids the second group equals Nr, here 0001.
            migrationBuilder.InsertData(
                table: "TAB_PARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "IsActivable", "IsActiveStandard", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "ValueMax", "ValueMin", "ValueStandard", "ValueTyp" },
                values: new object[] { new Guid("00000000-0001-0000-bbbb-000000000000"), null, false, true, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ParameterDefinitionSeedData", null, "Verzögere Alarm bei unberechtigter Türöffnung", 1, 600, 0, 0, 1 });

            // Parameter Nr 2, range 1 to 600 with default 30. In all three parameter rows
            // ValueStandard lies inside [ValueMin, ValueMax]: 0 in 0..600, 30 in 1..600 and 60 in
            // 1..3600, a relation any edited default should keep. ValueTyp is 1 in each of them.
            migrationBuilder.InsertData(
                table: "TAB_PARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "IsActivable", "IsActiveStandard", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "ValueMax", "ValueMin", "ValueStandard", "ValueTyp" },
                values: new object[] { new Guid("00000000-0002-0000-bbbb-000000000000"), null, true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ParameterDefinitionSeedData", null, "Türöffnungsdauer überwachen bei berechtigter Türöffnung", 2, 600, 1, 30, 1 });

            // Parameter Nr 3, range 1 to 3600 with default 60. The link rows attach it to Eingang
            // e01, e02 and e03, while Nr 1 and Nr 2 are attached only to e01, so changing this
            // range affects three Eingang definitions at once.
            migrationBuilder.InsertData(
                table: "TAB_PARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "IsActivable", "IsActiveStandard", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "ValueMax", "ValueMin", "ValueStandard", "ValueTyp" },
                values: new object[] { new Guid("00000000-0003-0000-bbbb-000000000000"), null, true, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ParameterDefinitionSeedData", null, "Zutrittswiederholverzögerung", 3, 3600, 1, 60, 1 });

            // Starts the TAB_PORTAKTIONDEFINITION rows. In every one of them the Guid's second
            // group writes Nr as four decimal digits (0019 for Nr 19) with 5000 in the fourth
            // group. The rows are not inserted in Nr order, which does not matter because no
            // Portaktion row refers to another.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0019-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Port einschalten (Zeitdauer)", 19 });

            // Nr 20, Guid ffffffff-0020-0000-5000. No Eingang row attaches it; only module ports
            // d0200012, d0200014 and da100012 carry it, each with DauerTyp 3 and all three Dauer
            // limits set to 0.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0020-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Port einschalten (Sequenz)", 20 });

            // Nr 31. Eingang e05 attaches it through e0500000-0031-0000-6000 with MinAnzahl 1.
            // Module ports d0200011 to d0200014 carry it with DauerMin 1, DauerStandard 5 and
            // DauerMax 255, all with DauerTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0031-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Fahrstuhlrelais ein (Zeitdauer)", 31 });

            // Nr 33. Eingang e05 attaches it with MinAnzahl 0 and puts it in its Portaktionset Nr
            // 6. On ports d0200011 to d0200014 it is carried with every Dauer column and DauerTyp
            // equal to 0.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0033-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Fahrstuhlrelais Dauerfrei ein", 33 });

            // Nr 41. Its only Eingang link, e0200000-0041, has Sortierung 999, the highest seeded.
            // Its only module row, on port de100099, is the one row in this migration with
            // DauerTyp 4.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0041-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Verbindung schliessen", 41 });

            // Nr 101. Each of the five Eingang definitions attaches it with MinAnzahl 1, MaxAnzahl
            // 1 and Sortierung 10. Port 0 of devices da000, da100 and de100 carries it with zero
            // Dauer limits and ModulAktionTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0101-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Ausweis lesen", 101 });

            // Nr 110 keeps the Nr-to-digits pattern with second group 0110. It is inserted between
            // Nr 101 and Nr 106, which shows that nothing here depends on the order of Portaktion
            // rows.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0110-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Port auf geschlossen ueberwachen", 110 });

            // Nr 106. Eingang e01 attaches it with AutomappingAnzahl 1 and e03 with
            // AutomappingAnzahl 0, both with MinAnzahl 0 and MaxAnzahl 1. Ports d0200022, d0200024
            // and da100022 carry it with all Dauer values 0.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0106-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Türtaster", 106 });

            // Nr 108. Its links from e01 and e03 are the only Eingang rows with MaxAnzahl 2 and
            // AutomappingAnzahl 1; every other MaxAnzahl 2 row automaps 2. Port 25 of devices
            // d0200, da000 and da100 carries it.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0108-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Sabotage überwachen", 108 });

            // Nr 18. Eingang e03 and e04 attach it with MinAnzahl 1, and each link sits in that
            // Eingang's Portaktionset Nr 7. On the modules it appears only on port 2 of da000 and
            // da100, with DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0018-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "EMA scharf signalisieren ein (Zeitdauer)", 18 });

            // Nr 302, second group 0302. Eingang e03 and e04 attach it with MinAnzahl 1 and
            // Sortierung 60. Input ports d0200021, d0200023 and da100021 carry it.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0302-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "EMA Status ueberwachen", 302 });

            // Nr 306. Only e04 attaches it, with MinAnzahl 0 and Sortierung 72, and only port
            // d0200024 carries it; a second port would need its own TAB_MODULPORTAKTIONDEFINITION
            // row.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0306-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "EMA Meldelinie ueberwachen", 306 });

            // Nr 102. Only e01 attaches it, at Sortierung 60. Ports d0200021, d0200023 and
            // da100021 carry it, the same three ports that carry Nr 302, so each of those ports
            // has one row for Nr 102 and one for Nr 302.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0102-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Türrückmelder überwachen", 102 });

            // Nr 17. Eingang e01 and e03 attach it with AutomappingAnzahl 2 and MaxAnzahl 2, and
            // both links join their Eingang's Portaktionset Nr 3. Ports 2 and 4 of da000 and da100
            // carry it with DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0017-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Alarm signalisieren ein (Sequenz)", 17 });

            // Nr 10. No Eingang row attaches it. Ports d0200012, d0200014 and da100012 carry it,
            // each with DauerTyp 1 and all Dauer limits 0.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0010-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Tuer geoeffnet Alarm signalisieren ein (Zeitdauer)", 10 });

            // Nr 14. No Eingang row attaches it. Ports 2 and 4 of da000 and da100 carry it with
            // DauerTyp 3 and ModulAktionTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0014-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Sabotagealarm signalisieren ein (Sequenz)", 14 });

            // Nr 13. It sits on the same three ports as Nr 10 (d0200012, d0200014, da100012), also
            // with DauerTyp 1 and zero limits, so those ports each have rows for both numbers.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0013-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Sabotagealarm signalisieren ein (Zeitdauer)", 13 });

            // Nr 11. It is carried by the same four ports as Nr 14, ports 2 and 4 of da000 and
            // da100, with DauerTyp 3. Its module rows differ from the Nr 14 rows only in the
            // referenced Portaktion and the Guid's second group.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0011-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Tuer geoeffnet Alarm signalisieren ein (Sequenz)", 11 });

            // Nr 9. Eingang e04 attaches it with MinAnzahl 1 and Sortierung 71 and places that
            // link alone in its Portaktionset Nr 5. Port d0200013 carries it with zero Dauer
            // limits.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0009-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "EMA scharf schalten", 9 });

            // Nr 8. Every Eingang except e05 attaches it with AutomappingAnzahl 2, MaxAnzahl 2 and
            // Sortierung 40, and each of those four links sits in that Eingang's Portaktionset Nr
            // 2. Port 2 or 4 of da000, da100 and de100 carries it with limits 1..6 and default 3.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0008-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Zutritt verweigert signalisieren ein (Sequenz)", 8 });

            // Nr 7 follows the same ID pattern, ffffffff-0007-0000-5000-000000000000. A new
            // Portaktion must take a Guid not used here; under the pattern, Nr n gives second
            // group n written as four decimal digits.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0007-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Zutritt verweigert signalisieren ein (Zeitdauer)", 7 });

            // Nr 6. Eingang e01, e03 and e05 attach it; e05 sorts it at 40 while e01 and e03 sort
            // it at 300. Each of the three links sits in its Eingang's Portaktionset Nr 6, and
            // port 1 of da000 and da100 carries it with zero limits.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0006-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Zutritt Dauerfrei signalisieren ein", 6 });

            // Nr 5. Eingang e01 and e03 attach it at Sortierung 30 and place it in their
            // Portaktionset Nr 1. Port 4 of da000 and da100 carries it with DauerMin 1,
            // DauerStandard 1 and DauerMax 6, so its default is the lower bound.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0005-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Zutritt frei signalisieren ein (Sequenz)", 5 });

            // Nr 4. Eingang e01, e03 and e05 attach it at Sortierung 20 and group it into each
            // one's Portaktionset Nr 1. Port 1 of da000 and da100 carries it with DauerMin 1,
            // DauerStandard 5 and DauerMax 255.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0004-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Zutritt frei signalisieren ein (Zeitdauer)", 4 });

            // Nr 3. Eingang e01 and e03 attach it at Sortierung 50 and place it in their
            // Portaktionset Nr 6 alongside Nr 6. Ports d0200011, d0200013 and da100011 carry it
            // with zero limits.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0003-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Tuerrelais Dauerfrei ein", 3 });

            // Nr 2. At this point the inserts run Nr 3, 2, 1, 0, and each Guid's second group
            // follows Nr digit for digit, so ID and Nr must be changed together to keep the
            // pattern.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0002-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Tuerrelais Sequenz ein", 2 });

            // Nr 1. Eingang e01, e02 and e03 attach it with MinAnzahl 1 and Sortierung 50, each in
            // that Eingang's Portaktionset Nr 1. Ports d0200011, d0200013, da100011 and de100011
            // carry it with limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0001-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Tuerrelais Zeitdauer ein", 1 });

            // Nr 0, Guid second group 0000. Because 0 is a seeded Nr here, it is a taken value in
            // this table and cannot serve as a free or unset Nr for a new row.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0000-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Port aus", 0 });

            // Nr 16, inserted last. Eingang e01 and e03 attach it at Sortierung 100. The e03 link
            // belongs to both its Portaktionset Nr 3 and Nr 4, the only seeded EingangPortaktion
            // that sits in two sets. Ports d0200012, d0200014 and da100012 carry it with DauerTyp
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0016-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Alarm signalisieren ein (Zeitdauer)", 16 });

            // The only TAB_PROFIL_TUERCONTROLLER row, Bezeichnung "Standard" with IsStandard true.
            // No other seeded row carries its Guid in a RefId column, so nothing here depends on
            // it.
            migrationBuilder.InsertData(
                table: "TAB_PROFIL_TUERCONTROLLER",
                columns: new[] { "ID", "Bezeichnung", "S_COMMENT", "IsStandard", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN" },
                values: new object[] { new Guid("00000000-0000-0000-c000-000000000001"), "Standard", null, true, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ProfilTuercontrollerSeedData", null });

            // The single TAB_VERSCHLUESSELUNG_RSA row, with IsRsaKeyUsed true. RsaKey contains
            // only Modulus and Exponent inside RSAKeyValue, the public part of an RSA key in the
            // XML form that RSA.FromXmlString reads. Lacking private elements, a key loaded from
            // it can encrypt or verify but not decrypt or sign.
            migrationBuilder.InsertData(
                table: "TAB_VERSCHLUESSELUNG_RSA",
                columns: new[] { "ID", "S_COMMENT", "IsRsaKeyUsed", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RsaKey" },
                values: new object[] { new Guid("00000000-0000-0000-cccc-000000000001"), null, true, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "VerschluesselungRsaSeedData", null, "<RSAKeyValue><Modulus>ub7WlCo/QGjVW2E2/0FZki5V0BlRfuBJmi3f1kVJcTXfsiTdzNHgOFbSNKEdPL7r00NOCsuUIAb1Hy0TgcTynYXW+G9seUOKchWpAFN6eQ1FOK9496q6QcdjIyKVn0W97wIjRQuY9hTTIw2EfYpKg7qr1rkEZvIJVi2OyQbqON0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>" });

            // Links Eingang e03 to parameter Nr 3. The link ID takes the Eingang's first group and
            // ends in the parameter Nr (e0300000-0000-0000-bbbb-000000000003). Both referenced
            // rows were inserted above.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0300000-0000-0000-bbbb-000000000003"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("00000000-0003-0000-bbbb-000000000000") });

            // First of three links for e01, here to parameter Nr 1. The e01 link IDs end in 1, 2
            // and 3, one per parameter, so under this pattern a second link from one Eingang to
            // the same parameter would repeat an ID.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0100000-0000-0000-bbbb-000000000001"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("00000000-0001-0000-bbbb-000000000000") });

            // Links e01 to parameter Nr 2, the only Eingang link for that parameter. Its ID ends
            // in 2, matching the parameter Guid's second group 0002.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0100000-0000-0000-bbbb-000000000002"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("00000000-0002-0000-bbbb-000000000000") });

            // Links e01 to parameter Nr 3. It completes the three parameters for e01; the same
            // parameter is also linked to e02 and e03 in the neighbouring rows.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0100000-0000-0000-bbbb-000000000003"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("00000000-0003-0000-bbbb-000000000000") });

            // Links e02 to parameter Nr 3, its only parameter. Its ID differs from the e03 link
            // only in the first group, e0200000 against e0300000.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0200000-0000-0000-bbbb-000000000003"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("00000000-0003-0000-bbbb-000000000000") });

            // Starts the TAB_EINGANGPORTAKTIONDEFINITION rows. The ID combines the Eingang's first
            // group and the Portaktion's second group, here e0300000 and 0016, with 6000 in the
            // fourth group. In every row of this table MinAnzahl ≤ AutomappingAnzahl ≤ MaxAnzahl
            // holds; here it is 0 ≤ 1 ≤ 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0016-0000-6000-000000000000"), 1, "EMApassiv Alarm signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0016-0000-5000-000000000000"), 100 });

            // Same Portaktion Nr 16 for e01, with identical counts and Sortierung 100. Only the
            // Eingang group of the ID, the RefIdEingangDefinition and the S_COMMENT differ from
            // the e03 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0016-0000-6000-000000000000"), 1, "Standardeingang Alarm signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0016-0000-5000-000000000000"), 100 });

            // e01 with Nr 17 at counts 0 ≤ 2 ≤ 2 and Sortierung 100, the same Sortierung as its Nr
            // 16 row. Sortierung therefore repeats within one Eingang and does not pick out a
            // single row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0017-0000-6000-000000000000"), 2, "Standardeingang Alarm signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000"), 100 });

            // e03 with Nr 4 at counts 0 ≤ 1 ≤ 1 and Sortierung 20. It is one of three links in
            // e03's Portaktionset Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0004-0000-6000-000000000000"), 1, "EMApassiv Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0004-0000-5000-000000000000"), 20 });

            // e04 with Nr 8 at counts 0 ≤ 2 ≤ 2 and Sortierung 40, the same values that e01, e02
            // and e03 use for Nr 8 in the following rows. It is the only member of e04's
            // Portaktionset Nr 2.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0008-0000-6000-000000000000"), 2, "EMAaktiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED'", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000"), 40 });

            // e03 with Nr 8, identical in counts and Sortierung to the e04 row above. Only the
            // e0300000 group and the RefIdEingangDefinition tie it to e03.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0008-0000-6000-000000000000"), 2, "EMApassiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000"), 40 });

            // e02 with Nr 8, counts 0 ≤ 2 ≤ 2. It shares e02's Portaktionset Nr 2 with the e02 Nr
            // 41 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0200000-0008-0000-6000-000000000000"), 2, "Eingang mit elektr. Schließzylinder Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000"), 40 });

            // e01 with Nr 8, counts 0 ≤ 2 ≤ 2 and Sortierung 40. It is the only link row in e01's
            // Portaktionset Nr 2.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0008-0000-6000-000000000000"), 2, "Standardeingang Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000"), 40 });

            // e05 with Nr 6, counts 0 ≤ 1 ≤ 1. Its Sortierung 40 differs from the 300 used by e01
            // and e03 for the same Portaktion, so Sortierung is set per Eingang rather than per
            // Portaktion.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0500000-0006-0000-6000-000000000000"), 1, "Fahrstuhl Zutritt Dauerfrei signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("ffffffff-0006-0000-5000-000000000000"), 40 });

            // e03 with Nr 6 at Sortierung 300, the highest value for e03. It joins e03's
            // Portaktionset Nr 6 together with the Nr 3 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0006-0000-6000-000000000000"), 1, "EMApassiv Zutritt Dauerfrei signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0006-0000-5000-000000000000"), 300 });

            // e04 with Nr 9, counts 1 ≤ 1 ≤ 1, so MinAnzahl equals MaxAnzahl and exactly one
            // mapping is allowed. Sortierung 71 places it between e04's Nr 18 (70) and Nr 306
            // (72).
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0009-0000-6000-000000000000"), 1, "EMAaktiv EMA scharf schalten (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0009-0000-5000-000000000000"), 71 });

            // e01 with Nr 6, counts 0 ≤ 1 ≤ 1 and Sortierung 300, matching the e03 row. It sits in
            // e01's Portaktionset Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0006-0000-6000-000000000000"), 1, "Standardeingang Zutritt Dauerfrei signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0006-0000-5000-000000000000"), 300 });

            // e03 with Nr 17, counts 0 ≤ 2 ≤ 2 and Sortierung 100. It sits in e03's Portaktionset
            // Nr 3 with the e03 Nr 16 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0017-0000-6000-000000000000"), 2, "EMApassiv Alarm signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000"), 100 });

            // e04 with Nr 18, counts 1 ≤ 1 ≤ 1 and Sortierung 70. It is the only member of e04's
            // Portaktionset Nr 7.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0018-0000-6000-000000000000"), 1, "EMAaktiv EMA scharf signalisieren ein (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0018-0000-5000-000000000000"), 70 });

            // e03 with Nr 302, counts 1 ≤ 1 ≤ 1. The ID's second group is 0302, so the four-digit
            // field also holds Portaktion numbers above 99.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0302-0000-6000-000000000000"), 1, "EMApassiv EMA Status ueberwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0302-0000-5000-000000000000"), 60 });

            // e03 with Nr 108, counts 0 ≤ 1 ≤ 2, so it automaps one mapping while allowing a
            // second. Sortierung 80 matches the e01 row below.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0108-0000-6000-000000000000"), 1, "EMApassiv Sabotageports überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000"), 80 });

            // e01 with Nr 108, same counts 0 ≤ 1 ≤ 2 and Sortierung 80 as the e03 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0108-0000-6000-000000000000"), 1, "Standardeingang Sabotageports überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000"), 80 });

            // e03 with Nr 106, counts 0 ≤ 0 ≤ 1: the only row with AutomappingAnzahl 0, while
            // MaxAnzahl 1 still permits one mapping.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0106-0000-6000-000000000000"), 0, "EMApassiv Tasterport überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0106-0000-5000-000000000000"), 90 });

            // e01 with Nr 106, counts 0 ≤ 1 ≤ 1 and Sortierung 90. It differs from the e03 row
            // only in AutomappingAnzahl, 1 instead of 0.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0106-0000-6000-000000000000"), 1, "Standardeingang Tasterport überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0106-0000-5000-000000000000"), 90 });

            // e01 with Nr 102 at Sortierung 60, the only Eingang link for that Portaktion.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0102-0000-6000-000000000000"), 1, "Standardeingang Türrückmelder überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0102-0000-5000-000000000000"), 60 });

            // e03 with Nr 18, counts 1 ≤ 1 ≤ 1 and Sortierung 10, the same Sortierung as e03's
            // Ausweis lesen row. It is the only member of e03's Portaktionset Nr 7.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0018-0000-6000-000000000000"), 1, "EMApassiv EMA scharf signalisieren ein (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0018-0000-5000-000000000000"), 10 });

            // e05 with Nr 101, counts 1 ≤ 1 ≤ 1 and Sortierung 10. This row and the four that
            // follow give each Eingang exactly one mandatory Nr 101 link.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0500000-0101-0000-6000-000000000000"), 1, "Fahrstuhl Ausweis lesen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });

            // e03 with Nr 101, same counts and Sortierung 10 as e05's row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0101-0000-6000-000000000000"), 1, "EMApassiv Ausweis lesen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });

            // e02 with Nr 101, counts 1 ≤ 1 ≤ 1 and Sortierung 10.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0200000-0101-0000-6000-000000000000"), 1, "Eingang mit elektr. Schließzylinder Ausweis lesen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });

            // e01 with Nr 101, counts 1 ≤ 1 ≤ 1 and Sortierung 10.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0101-0000-6000-000000000000"), 1, "Standardeingang Ausweis lesen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });

            // e02 with Nr 41, counts 1 ≤ 1 ≤ 1. Its Sortierung 999 is the largest value in the
            // table, and the link is grouped into e02's Portaktionset Nr 2 together with e02's Nr
            // 8 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0200000-0041-0000-6000-000000000000"), 1, "Eingang mit elektr. Schließzylinder Funkverbindung schließen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("ffffffff-0041-0000-5000-000000000000"), 999 });

            // e05 with Nr 33, counts 0 ≤ 1 ≤ 1 and Sortierung 50. It sits in e05's Portaktionset
            // Nr 6 together with the e05 Nr 6 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0500000-0033-0000-6000-000000000000"), 1, "Fahrstuhl Fahrstuhlrelais dauerfrei schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("ffffffff-0033-0000-5000-000000000000"), 50 });

            // e05 with Nr 31, counts 1 ≤ 1 ≤ 1 and Sortierung 30. It sits in e05's Portaktionset
            // Nr 1 together with the e05 Nr 4 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0500000-0031-0000-6000-000000000000"), 1, "Fahrstuhl Fahrstuhlrelais ein (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("ffffffff-0031-0000-5000-000000000000"), 30 });

            // e04 with Nr 101, counts 1 ≤ 1 ≤ 1 and Sortierung 10, the last of the five Nr 101
            // links.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0101-0000-6000-000000000000"), 1, "EMAaktiv Ausweis lesen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000"), 10 });

            // e03 with Nr 5, counts 0 ≤ 1 ≤ 1 and Sortierung 30. It joins e03's Portaktionset Nr
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0005-0000-6000-000000000000"), 1, "EMApassiv Zutritt frei signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0005-0000-5000-000000000000"), 30 });

            // e04 with Nr 306, counts 0 ≤ 1 ≤ 1 and Sortierung 72, the only Eingang link for Nr
            // 306.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0306-0000-6000-000000000000"), 1, "EMAaktiv EMA Meldelinie überwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0306-0000-5000-000000000000"), 72 });

            // e05 with Nr 4, counts 0 ≤ 1 ≤ 1 and Sortierung 20. It sits in e05's Portaktionset Nr
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0500000-0004-0000-6000-000000000000"), 1, "Fahrstuhl Zutritt frei signalisieren (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("ffffffff-0004-0000-5000-000000000000"), 20 });

            // e04 with Nr 302, counts 1 ≤ 1 ≤ 1 and Sortierung 60, matching e03's Nr 302 row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0400000-0302-0000-6000-000000000000"), 1, "EMAaktiv EMA Status ueberwachen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("ffffffff-0302-0000-5000-000000000000"), 60 });

            // e01 with Nr 4, counts 0 ≤ 1 ≤ 1 and Sortierung 20. It joins e01's Portaktionset Nr
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0004-0000-6000-000000000000"), 1, "Standardeingang Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0004-0000-5000-000000000000"), 20 });

            // e03 with Nr 3, counts 0 ≤ 1 ≤ 1 and Sortierung 50. It sits in e03's Portaktionset Nr
            // 6.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0003-0000-6000-000000000000"), 1, "EMApassiv Türrelais dauerfrei schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0003-0000-5000-000000000000"), 50 });

            // e01 with Nr 3, counts 0 ≤ 1 ≤ 1 and Sortierung 50. It sits in e01's Portaktionset Nr
            // 6.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0003-0000-6000-000000000000"), 1, "Standardeingang Türrelais dauerfrei schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0003-0000-5000-000000000000"), 50 });

            // e03 with Nr 1, counts 1 ≤ 1 ≤ 1 and Sortierung 50. Nr 1 and Nr 3 therefore share
            // Sortierung 50 within e03.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0001-0000-6000-000000000000"), 1, "EMApassiv Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000"), 50 });

            // e02 with Nr 1, counts 1 ≤ 1 ≤ 1. It is the only member of e02's Portaktionset Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0200000-0001-0000-6000-000000000000"), 1, "Eingang mit elektr. Schließzylinder Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000"), 50 });

            // e01 with Nr 1, counts 1 ≤ 1 ≤ 1 and Sortierung 50. It sits in e01's Portaktionset Nr
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0001-0000-6000-000000000000"), 1, "Standardeingang Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 1, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000"), 50 });

            // e01 with Nr 5, counts 0 ≤ 1 ≤ 1 and Sortierung 30. It is the last EingangPortaktion
            // row and a member of e01's Portaktionset Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0005-0000-6000-000000000000"), 1, "Standardeingang Zutritt frei signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0005-0000-5000-000000000000"), 30 });

            // Starts the TAB_GERAETEDEFINITION rows, here Nr 1 with GeraeteTyp 2. Its Guid
            // da100fff-ffff-0000-1000 is the parent of nine module ports (PortNr 0, 1, 2, 4, 11,
            // 12, 21, 22, 25). Each port ID replaces the trailing fff of the first group with
            // PortNr, giving for example da100022 for port 22.
            migrationBuilder.InsertData(
                table: "TAB_GERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "GeraeteTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdHardwareDefinition" },
                values: new object[] { new Guid("da100fff-ffff-0000-1000-000000000000"), null, 2, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "GeraeteDefinitionSeedData", null, "Wandleser mit I/O-Box", 1, new Guid("a4850000-0000-0000-0000-000000000000") });

            // Nr 3 with GeraeteTyp 1. Its Guid d0200fff owns nine module ports, PortNr 11 to 14
            // and 21 to 25, and four Eingang definitions (e01, e03, e04, e05) are linked to it.
            migrationBuilder.InsertData(
                table: "TAB_GERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "GeraeteTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdHardwareDefinition" },
                values: new object[] { new Guid("d0200fff-ffff-0000-1000-000000000000"), null, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "GeraeteDefinitionSeedData", null, "I/O-Box RS-485", 3, new Guid("a4850000-0000-0000-0000-000000000000") });

            // Nr 4 with GeraeteTyp 2. Guid de100fff owns five module ports, PortNr 0, 2, 4, 11 and
            // 99, and only Eingang e02 is linked to it.
            migrationBuilder.InsertData(
                table: "TAB_GERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "GeraeteTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdHardwareDefinition" },
                values: new object[] { new Guid("de100fff-ffff-0000-1000-000000000000"), null, 2, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "GeraeteDefinitionSeedData", null, "Schließzylinder, Türdrücker oder Beschlag", 4, new Guid("a4850000-0000-0000-0000-000000000000") });

            // Nr 2 with GeraeteTyp 0, inserted after Nr 4; the Geraete rows do not reference one
            // another, so their order is free. Guid da000fff owns ports 0, 1, 2, 4 and 25.
            migrationBuilder.InsertData(
                table: "TAB_GERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "GeraeteTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdHardwareDefinition" },
                values: new object[] { new Guid("da000fff-ffff-0000-1000-000000000000"), null, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "GeraeteDefinitionSeedData", null, "Wandleser", 2, new Guid("a4850000-0000-0000-0000-000000000000") });

            // Starts the TAB_PORTAKTIONSETDEFINITION rows. The ID is the Eingang's first group,
            // then ffff, then Nr in the third group, with 7000 in the fourth, here
            // e0300000-ffff-0001-7000 for e03's set Nr 1. Three link rows below place e03's Nr 5,
            // Nr 4 and Nr 1 entries in it.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0001-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt frei ein", 1, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e01's set Nr 2. Set numbers repeat across Eingang definitions (Nr 2 also exists for
            // e02, e03 and e04) but never within one Eingang here, so uniqueness holds only per
            // Eingang.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0002-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt verweigern ein", 2, new Guid("e0100000-0000-0000-4000-000000000000") });

            // e01's set Nr 3. The link rows give it e01's Nr 16 and Nr 17 entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0003-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Alarm signalisieren ein", 3, new Guid("e0100000-0000-0000-4000-000000000000") });

            // e01's set Nr 6. The link rows give it e01's Nr 6 and Nr 3 entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0006-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Dauerfreigabe ein", 6, new Guid("e0100000-0000-0000-4000-000000000000") });

            // e02's set Nr 1, holding e02's Nr 1 entry as its only member.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0200000-ffff-0001-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt frei ein", 1, new Guid("e0200000-0000-0000-4000-000000000000") });

            // e02's set Nr 2, holding e02's Nr 8 and Nr 41 entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0200000-ffff-0002-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt verweigern ein", 2, new Guid("e0200000-0000-0000-4000-000000000000") });

            // e03's set Nr 2, holding e03's Nr 8 entry.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0002-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt verweigern ein", 2, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e04's set Nr 7, holding e04's Nr 18 entry. Its ID third group 0007 equals the set
            // Nr.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0400000-ffff-0007-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "EMA scharf signalisieren ein", 7, new Guid("e0400000-0000-0000-4000-000000000000") });

            // e03's set Nr 6, holding e03's Nr 6 and Nr 3 entries, the same pair as e01's set Nr
            // 6.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0006-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Dauerfreigabe ein", 6, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e03's set Nr 7, holding e03's Nr 18 entry, matching e04's set Nr 7.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0007-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "EMA scharf signalisieren ein", 7, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e03's set Nr 4, the only seeded set with Nr 4. Its single member is e03's Nr 16
            // entry, which also belongs to e03's set Nr 3.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0004-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Alarm signalisieren nur Relaise", 4, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e04's set Nr 2, holding e04's Nr 8 entry.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0400000-ffff-0002-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt verweigern ein", 2, new Guid("e0400000-0000-0000-4000-000000000000") });

            // e04's set Nr 5, the only seeded set with Nr 5, holding e04's Nr 9 entry.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0400000-ffff-0005-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Ema scharf schalten", 5, new Guid("e0400000-0000-0000-4000-000000000000") });

            // e05's set Nr 1, holding e05's Nr 31 and Nr 4 entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0500000-ffff-0001-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt frei ein", 1, new Guid("e0500000-0000-0000-4000-000000000000") });

            // e05's set Nr 6, holding e05's Nr 33 and Nr 6 entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0500000-ffff-0006-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Dauerfreigabe ein", 6, new Guid("e0500000-0000-0000-4000-000000000000") });

            // e03's set Nr 3, holding e03's Nr 17 and Nr 16 entries. e03 ends up with six sets, Nr
            // 1, 2, 3, 4, 6 and 7.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0003-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Alarm signalisieren ein", 3, new Guid("e0300000-0000-0000-4000-000000000000") });

            // e01's set Nr 1, inserted last among the sets. It holds e01's Nr 5, Nr 4 and Nr 1
            // entries, giving e01 four sets in all (Nr 1, 2, 3, 6).
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0001-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Zutritt frei ein", 1, new Guid("e0100000-0000-0000-4000-000000000000") });

            // Starts the TAB_EINGANGGERAETEDEFINITION rows. The ID holds the Eingang's first
            // group, then eedd, then the first four digits of the Geraete Guid (da10 here). Both
            // referenced rows come earlier in Up, and S_COMMENT repeats the Geraete name.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0100000-eedd-da10-0000-000000000001"), "Wandleser mit I/O-Box", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Links e05 to Geraete d0200fff. The third ID group d020 is the start of that Guid;
            // e01, e03 and e04 link to the same device in the rows below.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0500000-eedd-d020-0000-000000000004"), "I/O-Box RS-485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Links e04 to d0200fff. Apart from the first group, its ID equals the e05 and e03
            // links to the same device.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0400000-eedd-d020-0000-000000000004"), "I/O-Box RS-485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Links e03 to d0200fff, one of three devices linked to e03.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0300000-eedd-d020-0000-000000000004"), "I/O-Box RS-485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Links e01 to d0200fff. Its ID's last digit is 3 where the other links to this device
            // end in 4, so the last group alone does not identify a device.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0100000-eedd-d020-0000-000000000003"), "I/O-Box RS-485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Links e05 to Geraete da000fff, the second of e05's two devices.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0500000-eedd-da00-0000-000000000004"), "Wandleser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0500000-0000-0000-4000-000000000000"), new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Links e04 to da000fff, the second of e04's two devices.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0400000-eedd-da00-0000-000000000004"), "Wandleser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0400000-0000-0000-4000-000000000000"), new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Links e03 to da000fff.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0300000-eedd-da00-0000-000000000004"), "Wandleser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Links e01 to da000fff. With the da10 and d020 links, e01 has three devices.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0100000-eedd-da00-0000-000000000002"), "Wandleser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Links e02 to de100fff, its only device. No other Eingang links to de100fff.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0200000-eedd-de10-0000-000000000004"), "Schließzylinder, Türdrücker oder Beschlag", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0200000-0000-0000-4000-000000000000"), new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Links e03 to da100fff, giving e03 the same three devices as e01: da10, d020 and
            // da00.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGGERAETEDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("e0300000-eedd-da10-0000-000000000004"), "Wandleser mit I/O-Box", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangGeraeteDefinitionSeedData", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Starts the TAB_MODULPORTDEFINITION rows. The ID is the owning Geraete Guid's first
            // five digits followed by PortNr in three digits (da100 + 022), with ffff and 3000
            // after it. PortNr 22 is reused by device d0200fff; port numbers are distinct only
            // within one device here.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100022-ffff-0000-3000-000000000000"), "Dig. Eingang 2 an I/O-Box I2C", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 2 ST1 (6,7) I2C-Box", 22, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 21 of da100fff. The module rows below give it Nr 302 and Nr 102.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100021-ffff-0000-3000-000000000000"), "Dig. Eingang 1 an I/O-Box I2C", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 1 ST2 (6,7) I2C-Box", 21, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 4 of de100fff, ID de100004. A module row gives it Nr 8 with limits 1..6 and
            // default 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("de100004-ffff-0000-3000-000000000000"), "Hupe an elektr. Schließzylinder", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Hupe", 4, new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Port 2 of de100fff. A module row gives it Nr 8 with limits 1..6 and default 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("de100002-ffff-0000-3000-000000000000"), "LED rot an elektr. Schließzylinder", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "LED rot", 2, new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Port 11 of de100fff. A module row gives it Nr 1 with limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("de100011-ffff-0000-3000-000000000000"), "LED grün an elektr. Schließzylinder", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Kupplung", 11, new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Port 0 of de100fff, ID de100000. A module row gives it Nr 101.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("de100000-ffff-0000-3000-000000000000"), "EingabeIM an elektr. Schließzylinder", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Ausweisleser", 0, new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Port 25 of d0200fff. A module row gives it Nr 108 with zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200025-ffff-0000-3000-000000000000"), "Sabotagekontakt an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Sabotagekontakt", 25, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 24 of d0200fff. Module rows give it Nr 306 and Nr 106.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200024-ffff-0000-3000-000000000000"), "Dig. Eingang 4 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 4 (E4 ST9)", 24, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 23 of d0200fff. Module rows give it Nr 302 and Nr 102.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200023-ffff-0000-3000-000000000000"), "Dig. Eingang 3 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 3 (E3 ST10)", 23, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 22 of d0200fff, sharing PortNr 22 with port da100022 but belonging to a
            // different Geraete row. A module row gives it Nr 106.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200022-ffff-0000-3000-000000000000"), "Dig. Eingang 2 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 2 (E2 ST11)", 22, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 21 of d0200fff. Module rows give it Nr 302 and Nr 102, like port 23 of the same
            // device.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200021-ffff-0000-3000-000000000000"), "Dig. Eingang 1 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Digitaler Eingang 1 (E1 ST12)", 21, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 14 of d0200fff. It carries seven Portaktion numbers: 10, 13, 16, 19, 20, 31 and
            // 33.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200014-ffff-0000-3000-000000000000"), "Dig. Ausgang 4 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 4 (REL4 ST8)", 14, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 13 of d0200fff, carrying Nr 1, 3, 9, 31 and 33.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200013-ffff-0000-3000-000000000000"), "Dig. Ausgang 3 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 3 (REL3 ST7)", 13, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 12 of d0200fff. It carries the same seven Portaktion numbers as port 14: 10,
            // 13, 16, 19, 20, 31 and 33.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200012-ffff-0000-3000-000000000000"), "Dig. Ausgang 2 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 2 (REL2 ST6)", 12, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 99 of de100fff, ID de100099, the highest PortNr seeded. Its only module row
            // references Nr 41.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("de100099-ffff-0000-3000-000000000000"), "Funkverbindung an elektr. Schließzylinder", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Funkverbindung", 99, new Guid("de100fff-ffff-0000-1000-000000000000") });

            // Port 0 of da100fff, carrying Nr 101.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100000-ffff-0000-3000-000000000000"), "EingabeIM an VoxioLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Ausweisleser", 0, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 11 of d0200fff, carrying Nr 1, 3, 31 and 33.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("d0200011-ffff-0000-3000-000000000000"), "Dig. Ausgang 1 an I/O-Box RS485", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 1 (REL1 ST5)", 11, new Guid("d0200fff-ffff-0000-1000-000000000000") });

            // Port 11 of da100fff, carrying Nr 1 and Nr 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100011-ffff-0000-3000-000000000000"), "Dig. Ausgang 1 an I/O-Box I2C", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 1 ST1 (1-3) I2C-Box", 11, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 25 of da100fff, carrying Nr 108.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100025-ffff-0000-3000-000000000000"), "Sabotagekontakt an VoxioLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Sabotagekontakt", 25, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 4 of da100fff. It carries Nr 5, 8, 11, 14 and 17.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100004-ffff-0000-3000-000000000000"), "Hupe an VoxioLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Hupe", 4, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 0 of da000fff, carrying Nr 101.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da000000-ffff-0000-3000-000000000000"), "EingabeIM an WandLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Ausweisleser", 0, new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Port 12 of da100fff. It carries Nr 10, 13, 16, 19 and 20.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100012-ffff-0000-3000-000000000000"), "Dig. Ausgang 2 an I/O-Box I2C", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Relais 2 ST2 (1-3) I2C-Box", 12, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 2 of da000fff. It carries Nr 8, 11, 14, 17 and 18.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da000002-ffff-0000-3000-000000000000"), "LED rot an WandLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "LED rot", 2, new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Port 4 of da000fff. It carries Nr 5, 8, 11, 14 and 17, the same numbers as port 4 of
            // da100fff.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da000004-ffff-0000-3000-000000000000"), "Hupe an WandLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Hupe", 4, new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Port 25 of da000fff, carrying Nr 108.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da000025-ffff-0000-3000-000000000000"), "Sabotagekontakt an WandLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "Sabotagekontakt", 25, new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Port 2 of da100fff. It carries Nr 8, 11, 14, 17 and 18, matching port 2 of da000fff.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100002-ffff-0000-3000-000000000000"), "LED rot an VoxioLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "LED rot", 2, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 1 of da100fff, carrying Nr 4 and Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da100001-ffff-0000-3000-000000000000"), "LED grün an VoxioLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "LED gruen", 1, new Guid("da100fff-ffff-0000-1000-000000000000") });

            // Port 1 of da000fff, carrying Nr 4 and Nr 6 like its da100fff counterpart; it is the
            // last module port row.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "PortBeschreibung", "PortNr", "RefIdGeraeteDefinition" },
                values: new object[] { new Guid("da000001-ffff-0000-3000-000000000000"), "LED grün an WandLeser", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortDefinitionSeedData", null, "LED gruen", 1, new Guid("da000fff-ffff-0000-1000-000000000000") });

            // Starts the rows joining Portaktionset and EingangPortaktion. Each ID combines the
            // Eingang group, the Portaktion group and the set Nr, with 8000 in the fourth group
            // (e0500000-0031-0001-8000). In every row both referenced Guids share the same Eingang
            // first group, so a set only collects entries of its own Eingang.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0500000-0031-0001-8000-000000000000"), "Fahrstuhlrelais ein (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0500000-0031-0000-6000-000000000000"), new Guid("e0500000-ffff-0001-7000-000000000000") });

            // Puts e03's Nr 8 entry into e03's set Nr 2, as its only member.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0008-0002-8000-000000000000"), "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0008-0000-6000-000000000000"), new Guid("e0300000-ffff-0002-7000-000000000000") });

            // Puts e04's Nr 8 entry into e04's set Nr 2. Its ID differs from the e03 row only in
            // the first group.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0400000-0008-0002-8000-000000000000"), "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0400000-0008-0000-6000-000000000000"), new Guid("e0400000-ffff-0002-7000-000000000000") });

            // Puts e04's Nr 9 entry into e04's set Nr 5; the third ID group 0005 is the set Nr.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0400000-0009-0005-8000-000000000000"), "EMA scharf schalten (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0400000-0009-0000-6000-000000000000"), new Guid("e0400000-ffff-0005-7000-000000000000") });

            // Puts e01's Nr 16 entry into e01's set Nr 3.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0016-0003-8000-000000000000"), "Alarm (Zeit) signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0016-0000-6000-000000000000"), new Guid("e0100000-ffff-0003-7000-000000000000") });

            // Puts e01's Nr 17 entry into the same set Nr 3, so that set holds two entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0017-0003-8000-000000000000"), "Alarm (Seq) signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0017-0000-6000-000000000000"), new Guid("e0100000-ffff-0003-7000-000000000000") });

            // Puts e03's Nr 16 entry into e03's set Nr 4. The same entry is joined to set Nr 3
            // below, which shows that one EingangPortaktion may sit in several sets; the set Nr in
            // the ID keeps the two link IDs apart.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0016-0004-8000-000000000000"), "Alarm signalisieren ein nur Relaise (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0016-0000-6000-000000000000"), new Guid("e0300000-ffff-0004-7000-000000000000") });

            // Puts e03's Nr 17 entry into e03's set Nr 3.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0017-0003-8000-000000000000"), "Alarm (Seq) signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0017-0000-6000-000000000000"), new Guid("e0300000-ffff-0003-7000-000000000000") });

            // Puts e03's Nr 18 entry into e03's set Nr 7.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0018-0007-8000-000000000000"), "EMA scharf signalisieren ein (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0018-0000-6000-000000000000"), new Guid("e0300000-ffff-0007-7000-000000000000") });

            // Puts e04's Nr 18 entry into e04's set Nr 7.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0400000-0018-0007-8000-000000000000"), "EMA scharf signalisieren ein (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0400000-0018-0000-6000-000000000000"), new Guid("e0400000-ffff-0007-7000-000000000000") });

            // Puts e02's Nr 8 entry into e02's set Nr 2.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0200000-0008-0002-8000-000000000000"), "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0200000-0008-0000-6000-000000000000"), new Guid("e0200000-ffff-0002-7000-000000000000") });

            // Puts e03's Nr 16 entry into e03's set Nr 3, its second set after Nr 4. Its ID
            // differs from the set Nr 4 link only in the third group, 0003 against 0004.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0016-0003-8000-000000000000"), "Alarm (Zeit) signalisieren", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0016-0000-6000-000000000000"), new Guid("e0300000-ffff-0003-7000-000000000000") });

            // Puts e01's Nr 8 entry into e01's set Nr 2.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0008-0002-8000-000000000000"), "Zutritt verweigert signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0008-0000-6000-000000000000"), new Guid("e0100000-ffff-0002-7000-000000000000") });

            // Puts e05's Nr 4 entry into e05's set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0500000-0004-0001-8000-000000000000"), "Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0500000-0004-0000-6000-000000000000"), new Guid("e0500000-ffff-0001-7000-000000000000") });

            // Puts e03's Nr 6 entry into e03's set Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0006-0006-8000-000000000000"), "Dauerfrei Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0006-0000-6000-000000000000"), new Guid("e0300000-ffff-0006-7000-000000000000") });

            // Puts e01's Nr 6 entry into e01's set Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0006-0006-8000-000000000000"), "Dauerfrei Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0006-0000-6000-000000000000"), new Guid("e0100000-ffff-0006-7000-000000000000") });

            // Puts e03's Nr 5 entry into e03's set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0005-0001-8000-000000000000"), "Zutritt freigeben Zutritt frei signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0005-0000-6000-000000000000"), new Guid("e0300000-ffff-0001-7000-000000000000") });

            // Puts e01's Nr 5 entry into e01's set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0005-0001-8000-000000000000"), "Zutritt freigeben Zutritt frei signalisieren (Seq)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0005-0000-6000-000000000000"), new Guid("e0100000-ffff-0001-7000-000000000000") });

            // Puts e03's Nr 4 entry into e03's set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0004-0001-8000-000000000000"), "Zutritt freigeben Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0004-0000-6000-000000000000"), new Guid("e0300000-ffff-0001-7000-000000000000") });

            // Puts e01's Nr 4 entry into e01's set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0004-0001-8000-000000000000"), "Zutritt freigeben Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0004-0000-6000-000000000000"), new Guid("e0100000-ffff-0001-7000-000000000000") });

            // Puts e03's Nr 3 entry into e03's set Nr 6, next to its Nr 6 entry.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0003-0006-8000-000000000000"), "Dauerfrei Relais ein (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0003-0000-6000-000000000000"), new Guid("e0300000-ffff-0006-7000-000000000000") });

            // Puts e01's Nr 3 entry into e01's set Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0003-0006-8000-000000000000"), "Dauerfrei Relais ein (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0003-0000-6000-000000000000"), new Guid("e0100000-ffff-0006-7000-000000000000") });

            // Puts e03's Nr 1 entry into e03's set Nr 1, bringing that set to three entries (Nr 5,
            // 4, 1).
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0001-0001-8000-000000000000"), "Zutritt freigeben Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0001-0000-6000-000000000000"), new Guid("e0300000-ffff-0001-7000-000000000000") });

            // Puts e02's Nr 1 entry into e02's set Nr 1, its only member.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0200000-0001-0001-8000-000000000000"), "Zutritt freigeben Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0200000-0001-0000-6000-000000000000"), new Guid("e0200000-ffff-0001-7000-000000000000") });

            // Puts e01's Nr 1 entry into e01's set Nr 1, bringing it to three entries like e03's
            // set Nr 1.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0001-0001-8000-000000000000"), "Zutritt freigeben Türrelais schalten", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0001-0000-6000-000000000000"), new Guid("e0100000-ffff-0001-7000-000000000000") });

            // Puts e05's Nr 33 entry into e05's set Nr 6.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0500000-0033-0006-8000-000000000000"), "Fahrstuhlrelais dauerfrei ein", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0500000-0033-0000-6000-000000000000"), new Guid("e0500000-ffff-0006-7000-000000000000") });

            // Puts e05's Nr 6 entry into e05's set Nr 6, so that set holds two entries.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0500000-0006-0006-8000-000000000000"), "Dauerfrei Zutritt frei signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0500000-0006-0000-6000-000000000000"), new Guid("e0500000-ffff-0006-7000-000000000000") });

            // Puts e02's Nr 41 entry into e02's set Nr 2 beside its Nr 8 entry; it is the last
            // link row.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0200000-0041-0002-8000-000000000000"), "Funkverbindung schließen", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0200000-0041-0000-6000-000000000000"), new Guid("e0200000-ffff-0002-7000-000000000000") });

            // Starts the TAB_MODULPORTAKTIONDEFINITION rows. The ID repeats the module port's
            // first group and the Portaktion's second group, with 9000 in the fourth
            // (da100000-0101). Where DauerMax is nonzero, DauerMin ≤ DauerStandard ≤ DauerMax
            // holds in every row; where DauerMax is 0, all three are 0, as here.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100000-0101-0000-9000-000000000000"), "VoxioLeser Port 0 Ausweis lesen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100000-ffff-0000-3000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000") });

            // Port d0200013 with Nr 31: DauerMin 1 ≤ DauerStandard 5 ≤ DauerMax 255 and DauerTyp
            // 1. Every seeded row with this 1/5/255 triple also has DauerTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200013-0031-0000-9000-000000000000"), "I/O-Box RS485 Port 13 Fahrstuhlrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200013-ffff-0000-3000-000000000000"), new Guid("ffffffff-0031-0000-5000-000000000000") });

            // Port d0200013 with Nr 9, all Dauer columns and DauerTyp 0. It is the only module row
            // for Nr 9.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200013-0009-0000-9000-000000000000"), "I/O-Box RS485 Port 13 EMA scharf schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200013-ffff-0000-3000-000000000000"), new Guid("ffffffff-0009-0000-5000-000000000000") });

            // Port d0200013 with Nr 3, all Dauer values 0 and ModulAktionTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200013-0003-0000-9000-000000000000"), "I/O-Box RS485 Port 13 Türrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200013-ffff-0000-3000-000000000000"), new Guid("ffffffff-0003-0000-5000-000000000000") });

            // Port d0200013 with Nr 1, limits 1..255 and default 5, the same triple as its Nr 31
            // row.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200013-0001-0000-9000-000000000000"), "I/O-Box RS485 Port 13 Türrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200013-ffff-0000-3000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000") });

            // Port d0200012 with Nr 33, all Dauer values 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0033-0000-9000-000000000000"), "I/O-Box RS485 Port 12 Fahrstuhlrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0033-0000-5000-000000000000") });

            // Port d0200012 with Nr 31, limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0031-0000-9000-000000000000"), "I/O-Box RS485 Port 12 Fahrstuhlrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0031-0000-5000-000000000000") });

            // Port d0200013 with Nr 33, zero Dauer values, inserted after the port 12 rows;
            // insertion order among these rows does not matter because none refers to another.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200013-0033-0000-9000-000000000000"), "I/O-Box RS485 Port 13 Fahrstuhlrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200013-ffff-0000-3000-000000000000"), new Guid("ffffffff-0033-0000-5000-000000000000") });

            // Port d0200012 with Nr 20: DauerTyp 3 while every Dauer limit is 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0020-0000-9000-000000000000"), "I/O-Box RS485 Port 12 Port schalten (Seq)", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0020-0000-5000-000000000000") });

            // Port d0200012 with Nr 16, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0016-0000-9000-000000000000"), "I/O-Box RS485 Port 12 Alarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0016-0000-5000-000000000000") });

            // Port d0200012 with Nr 13, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0013-0000-9000-000000000000"), "I/O-Box RS485 Port 12 SabotageAlarm  (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0013-0000-5000-000000000000") });

            // Port d0200012 with Nr 10, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0010-0000-9000-000000000000"), "I/O-Box RS485 Port 12 TuerOffenAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0010-0000-5000-000000000000") });

            // Port d0200011 with Nr 33, all Dauer values 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200011-0033-0000-9000-000000000000"), "I/O-Box RS485 Port 11 Fahrstuhlrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0033-0000-5000-000000000000") });

            // Port d0200011 with Nr 31, limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200011-0031-0000-9000-000000000000"), "I/O-Box RS485 Port 11 Fahrstuhlrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0031-0000-5000-000000000000") });

            // Port d0200011 with Nr 3, all Dauer values 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200011-0003-0000-9000-000000000000"), "I/O-Box RS485 Port 11 Türrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0003-0000-5000-000000000000") });

            // Port d0200012 with Nr 19, DauerTyp 1 and zero limits. With this row port 12 has all
            // seven of its Portaktion rows.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200012-0019-0000-9000-000000000000"), "I/O-Box RS485 Port 12 Port schalten (Zeit)", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0019-0000-5000-000000000000") });

            // Port d0200014 with Nr 10, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0010-0000-9000-000000000000"), "I/O-Box RS485 Port 14 TuerOffenAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0010-0000-5000-000000000000") });

            // Port d0200014 with Nr 13, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0013-0000-9000-000000000000"), "I/O-Box RS485 Port 14 SabotageAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0013-0000-5000-000000000000") });

            // Port d0200014 with Nr 16, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0016-0000-9000-000000000000"), "I/O-Box RS485 Port 14 Alarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0016-0000-5000-000000000000") });

            // Port de100002 with Nr 8: DauerMin 1 ≤ DauerStandard 3 ≤ DauerMax 6, DauerTyp 3 and
            // ModulAktionTyp 1. Each module row for Nr 8 uses this same 1/3/6 triple.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("de100002-0008-0000-9000-000000000000"), "Schließzylinder Port 2 Zuttritt verweigert (LED rot)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("de100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port de100011 with Nr 1, limits 1..255 and default 5. Although the port belongs to
            // de100fff, ModulAktionTyp is 0 here, unlike the other de100fff rows.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("de100011-0001-0000-9000-000000000000"), "Schließzylinder Port 11 Türrelais kuppeln", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("de100011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000") });

            // Port de100000 with Nr 101, zero Dauer values and ModulAktionTyp 1, matching the port
            // 0 rows of da000fff and da100fff.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("de100000-0101-0000-9000-000000000000"), "Schließzylinder Port 0 Ausweis lesen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("de100000-ffff-0000-3000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000") });

            // Port d0200025 with Nr 108, zero Dauer values and ModulAktionTyp 0. The port 25 rows
            // on da000fff and da100fff use ModulAktionTyp 1 for the same Portaktion, so the type
            // is set per row, not per Portaktion.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200025-0108-0000-9000-000000000000"), "I/O-Box RS485 Port 25 Sabotagekontakt überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200025-ffff-0000-3000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000") });

            // Port d0200024 with Nr 306, zero Dauer values; it is the only module row for Nr 306.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200024-0306-0000-9000-000000000000"), "I/O-Box RS485 Port 24 EMA Meldelinie ueberwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200024-ffff-0000-3000-000000000000"), new Guid("ffffffff-0306-0000-5000-000000000000") });

            // Port d0200024 with Nr 106, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200024-0106-0000-9000-000000000000"), "I/O-Box RS485 Port 24 Taster überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200024-ffff-0000-3000-000000000000"), new Guid("ffffffff-0106-0000-5000-000000000000") });

            // Port d0200023 with Nr 302, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200023-0302-0000-9000-000000000000"), "I/O-Box RS485 Port 23 EMA Status ueberwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200023-ffff-0000-3000-000000000000"), new Guid("ffffffff-0302-0000-5000-000000000000") });

            // Port d0200023 with Nr 102, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200023-0102-0000-9000-000000000000"), "I/O-Box RS485 Port 23 Türrückmelder überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200023-ffff-0000-3000-000000000000"), new Guid("ffffffff-0102-0000-5000-000000000000") });

            // Port d0200022 with Nr 106, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200022-0106-0000-9000-000000000000"), "I/O-Box RS485 Port 22 Taster überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200022-ffff-0000-3000-000000000000"), new Guid("ffffffff-0106-0000-5000-000000000000") });

            // Port d0200021 with Nr 302, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200021-0302-0000-9000-000000000000"), "I/O-Box RS485 Port 21 EMA Status ueberwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200021-ffff-0000-3000-000000000000"), new Guid("ffffffff-0302-0000-5000-000000000000") });

            // Port d0200021 with Nr 102, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200021-0102-0000-9000-000000000000"), "I/O-Box RS485 Port 21 Türrückmelder überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200021-ffff-0000-3000-000000000000"), new Guid("ffffffff-0102-0000-5000-000000000000") });

            // Port d0200014 with Nr 33, all Dauer values 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0033-0000-9000-000000000000"), "I/O-Box RS485 Port 14 Fahrstuhlrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0033-0000-5000-000000000000") });

            // Port d0200014 with Nr 31, limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0031-0000-9000-000000000000"), "I/O-Box RS485 Port 14 Fahrstuhlrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0031-0000-5000-000000000000") });

            // Port d0200014 with Nr 20, DauerTyp 3 and zero limits, like the port 12 row.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0020-0000-9000-000000000000"), "I/O-Box RS485 Port 14 Port schalten (Seq)", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0020-0000-5000-000000000000") });

            // Port d0200014 with Nr 19, DauerTyp 1 and zero limits, completing port 14's seven
            // rows.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200014-0019-0000-9000-000000000000"), "I/O-Box RS485 Port 14 Port schalten (Zeit)", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200014-ffff-0000-3000-000000000000"), new Guid("ffffffff-0019-0000-5000-000000000000") });

            // Port d0200011 with Nr 1, limits 1..255 and default 5.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("d0200011-0001-0000-9000-000000000000"), "I/O-Box RS485 Port 11 Türrelais schalten", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("d0200011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000") });

            // Port da000025 with Nr 108, zero Dauer values and ModulAktionTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000025-0108-0000-9000-000000000000"), "VoxioLeser Port 25 Sabotagekontakt Leser überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000025-ffff-0000-3000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000") });

            // Port da000004 with Nr 17, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0017-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000") });

            // Port da000004 with Nr 11, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0011-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0011-0000-5000-000000000000") });

            // Port da100011 with Nr 3, zero Dauer values and ModulAktionTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100011-0003-0000-9000-000000000000"), "I/O-Box I2C Port 11 Türrelais Dauerfrei schalten", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0003-0000-5000-000000000000") });

            // Port da100011 with Nr 1, limits 1..255 and default 5, ModulAktionTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100011-0001-0000-9000-000000000000"), "I/O-Box I2C Port 11 Türrelais schalten (Zeit)", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100011-ffff-0000-3000-000000000000"), new Guid("ffffffff-0001-0000-5000-000000000000") });

            // Port da100025 with Nr 108, zero Dauer values and ModulAktionTyp 1. Its S_COMMENT
            // matches the da000025 row while the port Guids differ, so the comment alone does not
            // tell the two rows apart.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100025-0108-0000-9000-000000000000"), "VoxioLeser Port 25 Sabotagekontakt Leser überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100025-ffff-0000-3000-000000000000"), new Guid("ffffffff-0108-0000-5000-000000000000") });

            // Port da100004 with Nr 17, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0017-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000") });

            // Port da100004 with Nr 11, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0011-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0011-0000-5000-000000000000") });

            // Port da100004 with Nr 14, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0014-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0014-0000-5000-000000000000") });

            // Port da100004 with Nr 8, limits 1..6 and default 3, DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0008-0000-9000-000000000000"), "VoxioLeser Port 4 Zuttritt verweigert (Hupe)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port da100004 with Nr 5: DauerMin 1, DauerStandard 1, DauerMax 6, so the default is
            // the lower bound; DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0005-0000-9000-000000000000"), "VoxioLeser Port 4 Zuttritt frei (Hupe)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0005-0000-5000-000000000000") });

            // Port da100002 with Nr 17, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0017-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000") });

            // Port da100002 with Nr 11, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0011-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0011-0000-5000-000000000000") });

            // Port da100002 with Nr 14, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0014-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0014-0000-5000-000000000000") });

            // Port da100002 with Nr 18, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0018-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein (Zeitdauer)", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0018-0000-5000-000000000000") });

            // Port da100002 with Nr 8, limits 1..6 and default 3, DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0008-0000-9000-000000000000"), "VoxioLeser Port 2 Zuttritt verweigert (LED rot)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port da100001 with Nr 6, all Dauer values and DauerTyp 0, ModulAktionTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100001-0006-0000-9000-000000000000"), "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0006-0000-5000-000000000000") });

            // Port da100001 with Nr 4, limits 1..255 and default 5, DauerTyp 1 and ModulAktionTyp
            // 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100001-0004-0000-9000-000000000000"), "VoxioLeser Port 1 Zuttritt frei (LED grün)", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0004-0000-5000-000000000000") });

            // Port da100012 with Nr 10, DauerTyp 1 and zero limits, ModulAktionTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100012-0010-0000-9000-000000000000"), "I/O-Box I2C Port 12 TuerOffenAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0010-0000-5000-000000000000") });

            // Port de100004 with Nr 8, limits 1..6 and default 3, DauerTyp 3, like the de100002
            // row for the same Portaktion.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("de100004-0008-0000-9000-000000000000"), "Schließzylinder Port 4 Zuttritt verweigert (Hupe)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("de100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port da100012 with Nr 13, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100012-0013-0000-9000-000000000000"), "I/O-Box I2C Port 12 SabotageAlarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0013-0000-5000-000000000000") });

            // Port da100012 with Nr 19, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100012-0019-0000-9000-000000000000"), "I/O-Box I2C Port 12 Port schalten (Zeit)", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0019-0000-5000-000000000000") });

            // Port da000004 with Nr 14, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0014-0000-9000-000000000000"), "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0014-0000-5000-000000000000") });

            // Port da000004 with Nr 8, limits 1..6 and default 3, DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0008-0000-9000-000000000000"), "VoxioLeser Port 4 Zuttritt verweigert (Hupe)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port da000004 with Nr 5, limits 1..6 with default 1, matching the da100004 row.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0005-0000-9000-000000000000"), "VoxioLeser Port 4 Zuttritt frei (Hupe)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0005-0000-5000-000000000000") });

            // Port da000002 with Nr 18, DauerTyp 1 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0018-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein(Zeitdauer)", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0018-0000-5000-000000000000") });

            // Port da000002 with Nr 17, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0017-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0017-0000-5000-000000000000") });

            // Port da000002 with Nr 11, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0011-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0011-0000-5000-000000000000") });

            // Port da000002 with Nr 14, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0014-0000-9000-000000000000"), "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0014-0000-5000-000000000000") });

            // Port da000002 with Nr 8, limits 1..6 and default 3, DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0008-0000-9000-000000000000"), "VoxioLeser Port 2 Zuttritt verweigert (LED rot)", 6, 1, 3, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0008-0000-5000-000000000000") });

            // Port da000001 with Nr 6, all Dauer values and DauerTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000001-0006-0000-9000-000000000000"), "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0006-0000-5000-000000000000") });

            // Port da000001 with Nr 4, limits 1..255 and default 5, DauerTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000001-0004-0000-9000-000000000000"), "VoxioLeser Port 1 Zuttritt frei (LED grün)", 255, 1, 5, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0004-0000-5000-000000000000") });

            // Port da000000 with Nr 101, zero Dauer values and ModulAktionTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000000-0101-0000-9000-000000000000"), "VoxioLeser Port 0 Ausweis lesen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000000-ffff-0000-3000-000000000000"), new Guid("ffffffff-0101-0000-5000-000000000000") });

            // Port da100022 with Nr 106, zero Dauer values and ModulAktionTyp 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100022-0106-0000-9000-000000000000"), "I/O-Box I2C Port 22 Taster überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100022-ffff-0000-3000-000000000000"), new Guid("ffffffff-0106-0000-5000-000000000000") });

            // Port da100021 with Nr 302, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100021-0302-0000-9000-000000000000"), "I/O-Box I2C Port 21 EMA Status ueberwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100021-ffff-0000-3000-000000000000"), new Guid("ffffffff-0302-0000-5000-000000000000") });

            // Port da100021 with Nr 102, zero Dauer values.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100021-0102-0000-9000-000000000000"), "I/O-Box I2C Port 21 Türrückmelder überwachen", 0, 0, 0, 0, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100021-ffff-0000-3000-000000000000"), new Guid("ffffffff-0102-0000-5000-000000000000") });

            // Port da100012 with Nr 20, DauerTyp 3 and zero limits.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100012-0020-0000-9000-000000000000"), "I/O-Box I2C Port 12 Port schalten (Seq)", 0, 0, 0, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0020-0000-5000-000000000000") });

            // Port da100012 with Nr 16, DauerTyp 1 and zero limits, completing that port's five
            // rows (Nr 10, 13, 16, 19, 20).
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100012-0016-0000-9000-000000000000"), "I/O-Box I2C Port 12 Alarm (Zeit) signalisieren", 0, 0, 0, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 0, new Guid("da100012-ffff-0000-3000-000000000000"), new Guid("ffffffff-0016-0000-5000-000000000000") });

            // Port de100099 with Nr 41, the final insert. DauerMin 0 ≤ DauerStandard 8 ≤ DauerMax
            // 50 holds, and it is the only row with DauerTyp 4 and the only nonzero-limit row
            // whose DauerMin is 0.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("de100099-0041-0000-9000-000000000000"), "Schließzylinder Funkverbindung schließen", 50, 0, 8, 4, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("de100099-ffff-0000-3000-000000000000"), new Guid("ffffffff-0041-0000-5000-000000000000") });
        }
    }
}
