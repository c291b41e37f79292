/*
 * Adds seed rows for a new port action (ffffffff-0209-…) and for transponder-writing outcome
 * signalling, then creates matching TAB_EINGANGPORTAKTION rows for inputs already in the database.
 * Up first inserts definition rows through InsertData, parents before children: the port action,
 * then action sets, per-input action definitions, module port action definitions, and finally the
 * rows linking sets to definitions. It also lowers two existing DauerStandard values. Raw SQLite
 * statements then backfill per-input action rows, taking the device from each input's existing
 * action and the duration from the module definition. Closing updates reset Dauer on selected
 * existing rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220607132037_AddDordalixAktionsets")]
    public partial class AddDordalixAktionsets : Migration
    {
        /// <summary>
        /// Runs three regions in a fixed order. EF Core executes the operations in the order they
        /// are added to migrationBuilder, so the seeded definitions exist before the SQL that joins
        /// on them. The two DauerStandard updates also run before the 0208 backfill that copies
        /// that column. Every raw SQL string is built while Up runs. Each DateTime.Now is read
        /// separately, so the S_LASTCHANGE stamps are local time on the machine applying the
        /// migration and can differ by a few ticks between statements.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            #region Inserts

            // Attaches port action ffffffff-0205-… to input definition e0100000-0000-… with
            // Sortierung 110, MinAnzahl 0, MaxAnzahl 2 and AutomappingAnzahl 0. The failure rows
            // below carry 2 in that column. ffffffff-0205-… is not among the rows this migration
            // inserts. Where the reference column is a foreign key, that port action row has to be
            // present before Up runs, or this insert fails and rolls back with the rest.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0205-0000-6000-000000000000"), 0, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000"), 110 });

            // Failure counterpart for e0100000-0000-…, pointing at port action ffffffff-0208-…
            // with Sortierung 120, which places it after the 110 success row. The Standard 0208
            // backfill below writes this ID as the uppercase text literal
            // E0100000-0208-0000-6000-000000000000. If this Guid is changed, that SQL literal has
            // to change with it, or the backfilled rows point at a definition that does not exist.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0208-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000"), 120 });

            // Same success definition as the e0100000 row above, but for input definition
            // e0300000-0000-…, with the same Sortierung 110, bounds and AutomappingAnzahl 0. The
            // link row joining it to set e0300000-ffff-0008-… is inserted further down, after both
            // sides exist.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0205-0000-6000-000000000000"), 0, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000"), 110 });

            // Failure definition for input definition e0300000-0000-…, Sortierung 120. The EMA
            // passiv 0208 backfill writes this ID in uppercase, E0300000-0208-…, into every new
            // TAB_EINGANGPORTAKTION row it creates, so the two must stay identical apart from
            // letter case.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0208-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000"), 120 });

            // Lowers DauerStandard of the existing module definition da000002-0208-… to 1. Every
            // 0208 backfill below selects mpad.DauerStandard as the new row's Dauer. Because this
            // update runs first, the LED rows created there start at 1. Placing it after the SQL
            // would give them whatever value the column held before. It also means those new rows
            // never match the later Dauer = 3 resets.
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000002-0208-0000-9000-000000000000"),
                column: "DauerStandard",
                value: 1);

            // Does the same for da000004-0208-…, which the Hupe half of each 0208 backfill reads.
            // After this step, each of the three Hupe statements for 0208 copies Dauer 1 into the
            // rows it inserts.
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000004-0208-0000-9000-000000000000"),
                column: "DauerStandard",
                value: 1);

            // New module definition da100002-0208-… for the port-module definition
            // da100002-ffff-…, which this migration does not insert. Its DauerStandard of 1 lies
            // inside DauerMin 1 to DauerMax 6. DauerTyp is 3, which differs from the 0209 rows
            // below. A maintainer changing the default should keep it within that min–max range.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0208-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000") });

            // Same bounds and default, 1 within 1..6, for module definition da100004-0208-… on
            // port-module definition da100004-ffff-…. The first update in the Update region
            // filters TAB_EINGANGPORTAKTION on this ID.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0208-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0208-0000-5000-000000000000") });

            // Success variant da100001-0205-… on port-module definition da100001-ffff-…, tied to
            // port action ffffffff-0205-…, with the same 1..6 range and a default of 1. None of
            // the SQL backfills in Up reference it.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100001-0205-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });

            // Success variant da100004-0205-… on port-module definition da100004-ffff-…, again
            // DauerMin 1, DauerMax 6, DauerStandard 1 and DauerTyp 3.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0205-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Hupe)", 6, 1, 1, 3, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });

            // Inserts port action ffffffff-0209-… with Nr 209 and a null S_COMMENT; the Name
            // column carries the description. It comes before every 0209 input-action and module
            // definition that references it, so those foreign references can resolve when they are
            // inserted.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                values: new object[] { new Guid("ffffffff-0209-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Karte schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)", 209 });

            // Action set e0100000-ffff-0008-… with Nr 8, owned by input definition
            // e0100000-0000-…. In this data Nr repeats per input definition: 8, 9 and 10 appear
            // for both e0100000 and e0300000, and 10 again for e0600000. Nr is therefore distinct
            // only together with RefIdEingangDefinition.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0008-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben erfolgreich", 8, new Guid("e0100000-0000-0000-4000-000000000000") });

            // Set Nr 9 for input definition e0100000-0000-…. The link row joining it to definition
            // e0100000-0208-… is inserted later, once both the set and the definition exist.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0009-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben fehlgeschlagen", 9, new Guid("e0100000-0000-0000-4000-000000000000") });

            // Set Nr 10 for input definition e0100000-0000-…, named for failure after repetition.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0100000-ffff-0010-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben nach Wiederholung fehlgeschlagen", 10, new Guid("e0100000-0000-0000-4000-000000000000") });

            // Set Nr 8 for input definition e0300000-0000-…. It is linked further down to
            // definition e0300000-0205-…, mirroring the e0100000 pair.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0008-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben erfolgreich", 8, new Guid("e0300000-0000-0000-4000-000000000000") });

            // Set Nr 9 for input definition e0300000-0000-…, linked further down to definition
            // e0300000-0208-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0009-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben fehlgeschlagen", 9, new Guid("e0300000-0000-0000-4000-000000000000") });

            // Set Nr 10 for input definition e0300000-0000-…, with the same name as the e0100000
            // Nr 10 set.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0300000-ffff-0010-7000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben nach Wiederholung fehlgeschlagen", 10, new Guid("e0300000-0000-0000-4000-000000000000") });

            // The only set this migration adds for input definition e0600000-0000-…, again Nr 10.
            // Its S_LASTCHANGE differs from the other seed rows. Three link rows below point at
            // it, so it has to be inserted before them.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr", "RefIdEingangDefinition" },
                values: new object[] { new Guid("e0600000-ffff-0010-7000-000000000000"), null, new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetDefinitionSeedData", null, "Transponder-Schreiben nach Wiederholung fehlgeschlagen", 10, new Guid("e0600000-0000-0000-4000-000000000000") });

            // Definition e0100000-0209-… ties port action ffffffff-0209-…, inserted above, to
            // input definition e0100000-0000-…. Sortierung 130 orders it after the 110 and 120
            // rows. The Standard 0209 backfills write this ID in uppercase into each new
            // TAB_EINGANGPORTAKTION row.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0209-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000"), 130 });

            // The e0300000-0000-… counterpart, also at Sortierung 130. Its uppercase form
            // E0300000-0209-… is both written and used in the NOT IN guard of the EMA passiv 0209
            // backfill.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0209-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000"), 130 });

            // Definition e0600000-0209-… for input definition e0600000-0000-… with Sortierung 110,
            // unlike the 130 of the other two 0209 rows. The Programmierstation 0209 backfills
            // target it by its uppercase ID.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0209-0000-6000-000000000000"), 2, "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED", new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 2, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000"), 110 });

            // VoxioLeser module definition da100002-0209-… for port action ffffffff-0209-…. Its
            // range is wider than the 0208 rows, DauerMin 1 to DauerMax 60, with DauerStandard 3
            // and DauerTyp 1. None of the backfills select it, so the default only takes effect
            // wherever this definition is used later.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100002-0209-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)", 60, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000") });

            // Module definition da100004-0209-… with the same 1..60 range, default 3 and DauerTyp
            // 1, on port-module definition da100004-ffff-….
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100004-0209-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)", 60, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000") });

            // Module definition da000002-0209-…, the row the LED half of each 0209 backfill
            // selects as mpad. Worked through: mpad.DauerStandard is 3 here, so every
            // TAB_EINGANGPORTAKTION row those statements create gets Dauer 3. Changing this
            // default changes that copied value.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000002-0209-0000-9000-000000000000"), "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)", 60, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000002-ffff-0000-3000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000") });

            // Module definition da000004-0209-…, the row the Hupe half of each 0209 backfill
            // selects. It carries the same default, so those new rows also start at Dauer 3,
            // within 1..60.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000004-0209-0000-9000-000000000000"), "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)", 60, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000004-ffff-0000-3000-000000000000"), new Guid("ffffffff-0209-0000-5000-000000000000") });

            // Links set e0100000-ffff-0008-… to definition e0100000-0205-…. It is inserted only
            // after both referenced rows earlier in Up, so both reference columns resolve.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0205-0008-8000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0205-0000-6000-000000000000"), new Guid("e0100000-ffff-0008-7000-000000000000") });

            // Links set e0100000-ffff-0009-… to the failure definition e0100000-0208-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0208-0009-8000-000000000000"), "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0208-0000-6000-000000000000"), new Guid("e0100000-ffff-0009-7000-000000000000") });

            // Links set e0300000-ffff-0008-… to definition e0300000-0205-…, the same shape as the
            // e0100000 link.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0205-0008-8000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0205-0000-6000-000000000000"), new Guid("e0300000-ffff-0008-7000-000000000000") });

            // Links set e0300000-ffff-0009-… to definition e0300000-0208-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0208-0009-8000-000000000000"), "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0208-0000-6000-000000000000"), new Guid("e0300000-ffff-0009-7000-000000000000") });

            // Links definition e0100000-0209-… to set e0600000-ffff-0010-…, the set owned by input
            // definition e0600000-0000-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0100000-0209-0010-8000-000000000000"), "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0100000-0209-0000-6000-000000000000"), new Guid("e0600000-ffff-0010-7000-000000000000") });

            // Links definition e0300000-0209-… to the same set e0600000-ffff-0010-….
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0300000-0209-0010-8000-000000000000"), "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0300000-0209-0000-6000-000000000000"), new Guid("e0600000-ffff-0010-7000-000000000000") });

            // Links definition e0600000-0209-… to set e0600000-ffff-0010-…. That makes three link
            // rows in this migration pointing at that one set.
            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[] { new Guid("e0600000-0209-0010-8000-000000000000"), "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)", new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionsetPortaktionDefinitionSeedData", null, new Guid("e0600000-0209-0000-6000-000000000000"), new Guid("e0600000-ffff-0010-7000-000000000000") });

            #endregion // Inserts

            #region Transitional EingangPortaktionen

            // For each input of definition E0100000-0000-… this inserts a row using module
            // definition DA000004-0209-… and input action definition E0100000-0209-…. The ID is
            // random text in version-4 UUID layout built with SQLite functions: hex groups of 8,
            // 4, '4' plus 3, one of 8/9/A/B plus 3, and 12. randomblob(2) yields 4 hex digits and
            // substr(…, 2) keeps the last 3. abs(random()) % 4 + 1 picks position 1 to 4 in
            // '89AB'. RefIdGeraet comes from the input's existing action whose definition points
            // to port action FFFFFFFF-0101-….
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange) 
                                   SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
                                         e.Id as EingangId,epa.RefIdGeraet as GeraetId, mpad.Id as ModulPortaktionDefinitionId, 'E0100000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition, mpad.DauerStandard, 'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'
                                     FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad 
                                     WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' 
                                       AND epa.RefIdEingang = e.Id 
                                       AND epa.RefIdEingangPortaktionDefinition = epad.Id 
                                       AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000'           -- Ausweis lesen um GerätId zu ermitteln
                                       AND mpad.Id = 'DA000004-0209-0000-9000-000000000000'                                  -- Transponder - Schreiben nach Wiederholung fehlgeschlagen signalisieren(Hupe)
                                       AND e.ID NOT IN ( 
                                                    SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa 
                                                      WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000'             -- Standard 
                                                        AND epa.RefIdEingang = e.Id 
                                                        AND epa.RefIdEingangPortaktionDefinition = 'E0100000-0209-0000-6000-000000000000'    -- Standard Transponder - Schreiben nach Wiederholung fehlgeschlagen signalisieren(Zeitdauer) 1xHupe, 1xLED 
                                                        AND epa.RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000'      -- Transponder - Schreiben nach Wiederholung fehlgeschlagen signalisieren(Hupe)
                                                       )", suppressTransaction: false);

            // ------------------------------------------ Standard

            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                                 + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                                 + "\r\n\t\t                                    e.Id as EingangId, "
                                 + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                                 + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                                 + "\r\n\t\t\t                            'E0100000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                                 + "\r\n\t\t\t                            mpad.DauerStandard, "
                                 + $"\r\n                                        'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                                 + "\r\n                                    FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                                 + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' "
                                 + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                                 + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                                 + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                                 + "\r\n\t\t                              AND mpad.Id = 'DA000002-0209-0000-9000-000000000000'	-- Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)"
                                 + "\r\n\t\t                              AND e.ID NOT IN ("
                                 + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                                 + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' --Standard"
                                 + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                                 + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0100000-0209-0000-6000-000000000000' --Standard Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED"
                                 + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000'	-- Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)"
                                 + "\r\n\t\t                                        )"
                                 + "\r\n                                 ", false);

            // ------------------------------------------ Programmierstation

            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)
		                                SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
		                                    e.Id as EingangId, 
			                                epa.RefIdGeraet as GeraetId, 
			                                mpad.Id as ModulPortaktionDefinitionId, 
			                                'E0600000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,
			                                mpad.DauerStandard, 'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'
                                        FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad
		                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
		                                  AND epa.RefIdEingang = e.Id
		                                  AND epa.RefIdEingangPortaktionDefinition = epad.Id
		                                  AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln
		                                  AND mpad.Id = 'DA000004-0209-0000-9000-000000000000'	-- Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)
		                                  AND e.ID NOT IN (
			                                SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa
				                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
				                                  AND epa.RefIdEingang = e.Id
				                                  AND epa.RefIdEingangPortaktionDefinition = 'E0600000-0209-0000-6000-000000000000' --Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
				                                  AND epa.RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (hUPE))
		                                  )
                                 ", false);
            // Paired with the Hupe statement above, this gives each matching input of definition
            // E0600000-0000-… an LED row as well, with Dauer 3 copied from DA000002-0209. The NOT
            // IN guard checks both the input action definition and this module definition, so the
            // Hupe insert does not block it. An input is skipped only if it already has this exact
            // pair. An input with FFFFFFFF-0101 actions for two devices gets two rows, one per
            // device, while the guard still works per input, not per device.
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)
		                                SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
		                                    e.Id as EingangId, 
			                                epa.RefIdGeraet as GeraetId, 
			                                mpad.Id as ModulPortaktionDefinitionId, 
			                                'E0600000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,
			                                mpad.DauerStandard, 'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'
		                                FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad
		                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
		                                  AND epa.RefIdEingang = e.Id
		                                  AND epa.RefIdEingangPortaktionDefinition = epad.Id
		                                  AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln
		                                  AND mpad.Id = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                  AND e.ID NOT IN (
			                                SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa
				                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
				                                  AND epa.RefIdEingang = e.Id
				                                  AND epa.RefIdEingangPortaktionDefinition = 'E0600000-0209-0000-6000-000000000000' --Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
				                                  AND epa.RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                  )
                                 ", false);

            // ------------------------------------------ EMA passiv + Standard

            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)
		                                SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
		                                    e.Id as EingangId, 
			                                epa.RefIdGeraet as GeraetId, 
			                                mpad.Id as ModulPortaktionDefinitionId, 
			                                'E0300000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,
			                                mpad.DauerStandard, 'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'
		                                FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad
		                                WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv
		                                  AND epa.RefIdEingang = e.Id
		                                  AND epa.RefIdEingangPortaktionDefinition = epad.Id
		                                  AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln
		                                  AND mpad.Id = 'DA000004-0209-0000-9000-000000000000'	-- Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)
		                                  AND e.ID NOT IN (
			                                SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa
					                                WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv
					                                  AND epa.RefIdEingang = e.Id
					                                  AND epa.RefIdEingangPortaktionDefinition = 'E0300000-0209-0000-6000-000000000000' --Standard Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
					                                  AND epa.RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (hUPE))
		                                  )
                                 ", false);
            // LED half of the EMA passiv pair for input definition E0300000-0000-…, mirroring the
            // Hupe statement above with DA000002-0209. The IDs are compared as uppercase text
            // literals. Under SQLite's default BINARY collation = is case-sensitive, so these
            // filters match only IDs stored in uppercase, and a lowercase literal would insert
            // nothing without raising an error. The trailing false keeps the statement inside the
            // migration's transaction, so a failure here also undoes the seed inserts.
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)
		                                SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
		                                    e.Id as EingangId, 
			                                epa.RefIdGeraet as GeraetId, 
			                                mpad.Id as ModulPortaktionDefinitionId, 
			                                'E0300000-0209-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,
			                                mpad.DauerStandard, 'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'
		                                FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad
		                                WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv
		                                  AND epa.RefIdEingang = e.Id
		                                  AND epa.RefIdEingangPortaktionDefinition = epad.Id
		                                  AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln
		                                  AND mpad.Id = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                  AND e.ID NOT IN (
			                                SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa
					                                WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv
					                                  AND epa.RefIdEingang = e.Id
					                                  AND epa.RefIdEingangPortaktionDefinition = 'E0300000-0209-0000-6000-000000000000' --Standard Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
					                                  AND epa.RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                  )
                                 ", false);

            // ------------------------------------------ Standard + Standard


            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0100000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n                                        'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' "
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000004-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' --Standard"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0100000-0208-0000-6000-000000000000' --Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000004-0208-0000-9000-000000000000'	-- Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);
            // LED half of the Standard 0208 backfill: it writes E0100000-0208-… with
            // DA000002-0208, and the statement above uses DA000004-0208. Both copy
            // mpad.DauerStandard, which the earlier UpdateData calls set to 1, so each new row
            // gets Dauer 1. The SQL is concatenated from pieces that start with \r\n. Each --
            // comment ends at the next line break, so dropping one would comment out the clause
            // that follows.
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0100000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n                                        'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' "
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0100000-0000-0000-4000-000000000000' --Standard"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0100000-0208-0000-6000-000000000000' --Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)"
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);

            // ------------------------------------------ EMA passiv + EMA passiv 

            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0300000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n                                        'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv"
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000004-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0300000-0208-0000-6000-000000000000' --EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000004-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);
            // LED half of the EMA passiv 0208 pair, for input definition E0300000-0000-… with
            // DA000002-0208. Only the pieces prefixed with $ are interpolated. The format
            // yyyy-MM-dd HH:mm:ss.fffffff writes local time with seven fractional digits and no
            // offset; for example, a time part of 14:05:09.1234567. Every statement writes the
            // same S_LastModifier tag, so all rows this migration creates or touches can be found
            // by that value.
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0300000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n\t\t\t                            'Migration_20220607132037',     '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv"
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0300000-0000-0000-4000-000000000000' --EMA passiv"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0300000-0208-0000-6000-000000000000' --EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)		 "
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);

            // ------------------------------------------ Programmierstation

            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0600000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n                                        'Migration_20220607132037',      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation"
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000004-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0600000-0208-0000-6000-000000000000' --Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000004-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)"
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);
            // LED half of the Programmierstation 0208 pair: inputs of definition E0600000-0000-…
            // get rows for E0600000-0208-… with DA000002-0208. Unlike the other 0208 targets,
            // E0600000-0208-… is not among the rows inserted above, so where foreign keys are
            // enforced this statement needs that row to be present already. The new rows start at
            // Dauer 1, so the Dauer = 3 resets that follow leave them unchanged.
            migrationBuilder.Sql($@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)"
                    + " SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),"
                    + "\r\n\t\t                                e.Id as EingangId, "
                    + "\r\n\t\t\t                            epa.RefIdGeraet as GeraetId, "
                    + "\r\n\t\t\t                            mpad.Id as ModulPortaktionDefinitionId, "
                    + "\r\n\t\t\t                            'E0600000-0208-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,"
                    + "\r\n\t\t\t                            mpad.DauerStandard, "
                    + $"\r\n\t\t\t                            'Migration_20220607132037',     '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'"
                    + "\r\n\t\t                            FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad"
                    + "\r\n\t\t                            WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation"
                    + "\r\n\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t                              AND epa.RefIdEingangPortaktionDefinition = epad.Id"
                    + "\r\n\t\t                              AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln"
                    + "\r\n\t\t                              AND mpad.Id = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)"
                    + "\r\n\t\t                              AND e.ID NOT IN ("
                    + "\r\n\t\t\t\t                              SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa"
                    + "\r\n\t\t\t\t\t                            WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingang = e.Id"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdEingangPortaktionDefinition = 'E0600000-0208-0000-6000-000000000000' --Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED"
                    + "\r\n\t\t\t\t\t                              AND epa.RefIdModulPortaktionDefinition = 'DA000002-0208-0000-9000-000000000000'	-- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)		  		  "
                    + "\r\n\t\t                              )"
                    + "\r\n                                 "
                    , false);
            #endregion

            #region Update
            // Resets Dauer from 3 to 1 on rows pointing at input action definition E0600000-0208-…
            // and module definition DA100004-0208-…, and restamps their modifier and change time.
            // The Dauer = 3 filter leaves any other value alone: a row at 3 becomes 1, while a row
            // at 5 keeps 5. Running the statement a second time finds nothing left to change.
            // SQLite matches column names case-insensitively, so RefIdModulportAktionDefinition
            // resolves to the actual column.
            migrationBuilder.Sql("UPDATE TAB_EINGANGPORTAKTION \r\n" +
                                "   SET Dauer = 1,\r\n" +
                                "       S_LASTMODIFIER = 'Migration_20220607132037',\r\n" +
                                $"       S_LASTCHANGE =      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'\r\n" +
                                "   WHERE RefIdModulportAktionDefinition = 'DA100004-0208-0000-9000-000000000000'   -- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)\r\n" +
                                "    AND RefIdEingangportAktionDefinition = 'E0600000-0208-0000-6000-000000000000'\r\n" +
                                "    AND Dauer = 3\r\n" +
                                "", false);

            // Applies the same 3-to-1 reset for module definition DA000004-0208-…, whose
            // DauerStandard was lowered to 1 at the start of Up. Existing rows with Dauer 3
            // thereby match the new default, while the backfill rows just inserted already hold 1
            // and are not selected.
            migrationBuilder.Sql("UPDATE TAB_EINGANGPORTAKTION \r\n" +
                                "   SET Dauer = 1,\r\n" +
                                "       S_LASTMODIFIER = 'Migration_20220607132037',\r\n" +
                                $"       S_LASTCHANGE =      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'\r\n" +
                                "   WHERE RefIdModulportAktionDefinition = 'DA000004-0208-0000-9000-000000000000'     -- Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)\r\n" +
                                "    AND RefIdEingangportAktionDefinition = 'E0600000-0208-0000-6000-000000000000'\r\n" +
                                "    AND Dauer = 3\r\n" +
                                "", false);

            // Applies the same conditional reset to rows that pair E0600000-0208-… with module
            // definition DA100002-0208-…, which was seeded with DauerStandard 1 earlier in Up.
            migrationBuilder.Sql("UPDATE TAB_EINGANGPORTAKTION \r\n" +
                                "   SET Dauer = 1,\r\n" +
                                "       S_LASTMODIFIER = 'Migration_20220607132037',\r\n" +
                                $"       S_LASTCHANGE =      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'\r\n" +
                                "   WHERE RefIdModulportAktionDefinition = 'DA100002-0208-0000-9000-000000000000'     -- VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)\r\n" +
                                "    AND RefIdEingangportAktionDefinition = 'E0600000-0208-0000-6000-000000000000'\r\n" +
                                "    AND Dauer = 3\r\n" +
                                "", false);

            // Applies the 3-to-1 reset for module definition DA000002-0208-…, the LED row whose
            // DauerStandard was lowered at the start of Up. After this step, both existing and
            // backfilled E0600000-0208 rows for that module definition hold Dauer 1, except rows
            // set to a value other than 3.
            migrationBuilder.Sql("UPDATE TAB_EINGANGPORTAKTION \r\n" +
                                "   SET Dauer = 1,\r\n" +
                                "       S_LASTMODIFIER = 'Migration_20220607132037',\r\n" +
                                $"       S_LASTCHANGE =      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'\r\n" +
                                "   WHERE RefIdModulportAktionDefinition = 'DA000002-0208-0000-9000-000000000000'      -- Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)\r\n" +
                                "    AND RefIdEingangportAktionDefinition = 'E0600000-0208-0000-6000-000000000000'\r\n" +
                                "    AND Dauer = 3\r\n" +
                                "", false);

            // Works in the opposite direction: raises Dauer from 1 to 3 on rows pairing input
            // action definition E0600000-0206-… with module definition DA000001-0206-…, neither of
            // which this migration inserts. The Dauer = 1 filter again limits the change to rows
            // still holding that exact value. Like every statement here it uses its own
            // DateTime.Now for S_LASTCHANGE.
            migrationBuilder.Sql("UPDATE TAB_EINGANGPORTAKTION \r\n" +
                                "   SET Dauer = 3,\r\n" +
                                "       S_LASTMODIFIER = 'Migration_20220607132037',\r\n" +
                                $"       S_LASTCHANGE =      '{DateTime.Now:yyyy-MM-dd HH:mm:ss.fffffff}'\r\n" +
                                "   WHERE RefIdModulportAktionDefinition = 'DA000001-0206-0000-9000-000000000000'      -- Transponder-Schreiben erfolgreich signalisieren (LED gruen)\r\n" +
                                "    AND RefIdEingangportAktionDefinition = 'E0600000-0206-0000-6000-000000000000'\r\n" +
                                "    AND Dauer = 1\r\n" +
                                "", false);
            #endregion
        }
    }
}
