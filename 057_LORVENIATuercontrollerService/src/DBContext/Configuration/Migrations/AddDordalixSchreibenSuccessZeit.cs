/*
 * Moves the "transponder write succeeded" signal in the configuration database from a
 * sequence-style pairing to a timed green-LED action. Up renames port action 205 to its sequence
 * form and caps its three input definitions at one mapping. It also removes the two LED module
 * definitions and the programming-station links tied to them. It then seeds port action 206 with
 * three input definitions and two LED module definitions, and links matching programming-station
 * inputs to the new LED definition through raw SQL. Down deletes the 206 data and restores the
 * earlier 205 rows and texts; in both directions rows are written after the rows they reference.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20220610041511_AddDordalixSchreibenSuccessZeit")]
    public partial class AddDordalixSchreibenSuccessZeit : Migration
    {
        /// <summary>
        /// Steps run in the order written, and each Sql call passes false for suppressTransaction,
        /// so the raw statements stay in the migration's transaction. The first DELETE drops
        /// programming-station links between input definition e0600000-0205 and module definition
        /// da000001-0205 before that definition is deleted, so no link points at it. The final
        /// INSERT builds each ID in SQLite as a version-4 UUID string: 8 hex, 4 hex, '4' plus 3
        /// hex, one of 8/9/A/B plus 3 hex, 12 hex; if abs(random())%4 is 2, substr picks 'A'.
        /// S_LastChange is local DateTime.Now, fixed into the text when Up builds the statement.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            //vorhandene Signalisierungen löschen
            
            migrationBuilder.Sql(@"DELETE FROM TAB_EINGANGPORTAKTION
	                                WHERE RefIdEingangPortaktionDefinition = 'E0600000-0205-0000-6000-000000000000' --Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)
	                                 AND RefIdModulPortaktionDefinition = 'DA000001-0205-0000-9000-000000000000' -- LED
                                 ", false);


            //MODULPORTAKTIONDEFINITION

            //nicht mehr benötigte löschen
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000001-0205-0000-9000-000000000000"));

            // This is the second LED module definition bound to port action 205. Down reinserts
            // both definitions under the same keys, with the texts and duration values it
            // supplies.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100001-0205-0000-9000-000000000000"));



            //EINGANGPORTAKTIONDEFINITION

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq)", 1 });

            // As with the standard input, MaxAnzahl drops from 2 to 1, and the comment loses its
            // "1xHupe, 1xLED" suffix; Down writes back both old values.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq)", 1 });

            // The programming-station definition also has AutomappingAnzahl lowered to 1; Down
            // restores it to 2, matching its MaxAnzahl.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0000-6000-000000000000"),
                columns: new[] { "AutomappingAnzahl", "S_COMMENT", "MaxAnzahl" },
                values: new object[] { 1, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)", 1 });



            //PORTAKTIONDEFINITION

            //existierende umbenennen
            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                columns: new[] { "Name", "Nr" },
                values: new object[] { "Karte schreiben erfolgreich signalisieren (Seq)", 205 });

            //neue hinzufügen
            migrationBuilder.InsertData(
                "TAB_PORTAKTIONDEFINITION",
                new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Nr" },
                new object[] { new Guid("ffffffff-0206-0000-5000-000000000000"), null, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "PortaktionDefinitionSeedData", null, "Karte schreiben erfolgreich signalisieren (Zeitdauer)", 206 });


            //EINGANGPORTAKTIONDEFINITION

            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0100000-0206-0000-6000-000000000000"), 0, "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0100000-0000-0000-4000-000000000000"), new Guid("ffffffff-0206-0000-5000-000000000000"), 120 });

            // This row matches the standard-input row above in its 206 link, counts
            // (AutomappingAnzahl 0, MinAnzahl 0, MaxAnzahl 1) and Sortierung 120. It differs only
            // in key, input definition and comment.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0300000-0206-0000-6000-000000000000"), 0, "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Zeit)", new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("ffffffff-0206-0000-5000-000000000000"), 120 });

            // Unlike the other two 206 rows, this one has AutomappingAnzahl 1 and Sortierung 40.
            // Its key is written literally into the final INSERT as
            // RefIdEingangPortaktionDefinition, and into that statement's NOT IN subquery. The
            // subquery skips any programming-station input that already holds a link with this key
            // and module definition da000001-0206, so rerunning the statement adds nothing for
            // those inputs.
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "AutomappingAnzahl", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MaxAnzahl", "MinAnzahl", "RefIdEingangDefinition", "RefIdPortaktionDefinition", "Sortierung" },
                values: new object[] { new Guid("e0600000-0206-0000-6000-000000000000"), 1, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)", new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangPortaktionDefinitionSeedData", null, 1, 0, new Guid("e0600000-0000-0000-4000-000000000000"), new Guid("ffffffff-0206-0000-5000-000000000000"), 40 });


            //MODULPORTAKTIONDEFINITION

            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100001-0206-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0206-0000-5000-000000000000") });

            // The final INSERT selects this row by key, so it must be inserted first, or the join
            // finds nothing. For every programming-station input, the INSERT takes each of its
            // links whose definition targets port action 0101 and copies that link's RefIdGeraet.
            // It then adds one link to e0600000-0206 and this module definition, with Dauer set to
            // DauerStandard. An input with two such 0101 links therefore gets two new rows.
            // DauerStandard is 3, within DauerMin 1 to DauerMax 255.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000001-0206-0000-9000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0206-0000-5000-000000000000") });


            //EINGANGPORTAKTION

            migrationBuilder.Sql(@"INSERT INTO TAB_EINGANGPORTAKTION (ID, RefIdEingang, RefIdGeraet, RefIdModulPortaktionDefinition, RefIdEingangPortaktionDefinition, Dauer, S_LastModifier, S_LastChange)
		                                SELECT upper(hex(randomblob(4))) || '-' || upper(hex(randomblob(2))) || '-4' || substr(upper(hex(randomblob(2))), 2) || '-' || substr('89AB', abs(random()) % 4 + 1, 1) || substr(upper(hex(randomblob(2))), 2) || '-' || upper(hex(randomblob(6))),
		                                    e.Id as EingangId, 
			                                epa.RefIdGeraet as GeraetId, 
			                                mpad.Id as ModulPortaktionDefinitionId, 
			                                'E0600000-0206-0000-6000-000000000000' as RefIdEingangPortaktionDefinition,
			                                mpad.DauerStandard, 'MigrationStep_20220610041511',      '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + @"'
		                                FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa, TAB_EINGANGPORTAKTIONDEFINITION epad, TAB_MODULPORTAKTIONDEFINITION mpad
		                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
		                                  AND epa.RefIdEingang = e.Id
		                                  AND epa.RefIdEingangPortaktionDefinition = epad.Id
		                                  AND epad.RefIdPortaktionDefinition = 'FFFFFFFF-0101-0000-5000-000000000000' --Ausweis lesen um GerätId zu ermitteln
		                                  AND mpad.Id = 'DA000001-0206-0000-9000-000000000000' -- (Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün))
		                                  AND e.ID NOT IN (
				                                SELECT e.Id FROM TAB_EINGANG e, TAB_EINGANGPORTAKTION epa
				                                WHERE e.RefIdEingangDefinition = 'E0600000-0000-0000-4000-000000000000' --Programmierstation
				                                  AND epa.RefIdEingang = e.Id
				                                  AND epa.RefIdEingangPortaktionDefinition = 'E0600000-0206-0000-6000-000000000000' --Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)
				                                  AND epa.RefIdModulPortaktionDefinition = 'DA000001-0206-0000-9000-000000000000' -- (Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün))
		                                  )
                                 ", false);

        }

        /// <summary>
        /// Down reverses Up. It deletes the 206 input and module definitions before port action
        /// 206, which they reference. It resets the three 0205 input definitions and reinserts the
        /// two 0205 LED definitions under port action 205, which was only renamed and still exists.
        /// It renames 205 back to "(Zeitdauer)", and ends with a raw delete of the 206 links.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            //EINGANGPORTAKTIONDEFINITION

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0206-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0206-0000-6000-000000000000"));

            // Link rows added by Up's raw INSERT carry this key in
            // RefIdEingangPortaktionDefinition; the last statement in Down selects them by it.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0206-0000-6000-000000000000"));


            //MODULPORTAKTIONDEFINITION

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000001-0206-0000-9000-000000000000"));

            // Both 206 module definitions are removed here, before port action 206, because each
            // holds its key in RefIdPortaktionDefinition.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100001-0206-0000-9000-000000000000"));


            //PORTAKTIONDEFINITION

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0206-0000-5000-000000000000"));

            // These values are the ones Up replaced: MaxAnzahl back to 2, and the comment again
            // ends in "1xHupe, 1xLED".
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", 2 });

            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0000-6000-000000000000"),
                columns: new[] { "S_COMMENT", "MaxAnzahl" },
                values: new object[] { "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", 2 });

            // For the programming station, AutomappingAnzahl returns to 2 along with MaxAnzahl.
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0205-0000-6000-000000000000"),
                columns: new[] { "AutomappingAnzahl", "S_COMMENT", "MaxAnzahl" },
                values: new object[] { 2, "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED", 2 });



            // The restored definition points at port action 205 and reuses the 206 duration
            // settings: DauerMin 1, DauerMax 255, DauerStandard 3 and DauerTyp 1.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da100001-0205-0000-9000-000000000000"), "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da100001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });

            // This key is the module definition that Up's first DELETE matched on; Down inserts it
            // again under port action 205.
            migrationBuilder.InsertData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "DauerMax", "DauerMin", "DauerStandard", "DauerTyp", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "ModulAktionTyp", "RefIdModulPortDefinition", "RefIdPortaktionDefinition" },
                values: new object[] { new Guid("da000001-0205-0000-9000-000000000000"), "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün)", 255, 1, 3, 1, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "ModulPortaktionDefinitionSeedData", null, 1, new Guid("da000001-ffff-0000-3000-000000000000"), new Guid("ffffffff-0205-0000-5000-000000000000") });


            //PORTAKTIONDEFINITION

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0205-0000-5000-000000000000"),
                columns: new[] { "Name", "Nr" },
                values: new object[] { "Karte schreiben erfolgreich signalisieren (Zeitdauer)", 205 });



            // The delete matches on the input-definition and module-definition pair, not on the
            // S_LastModifier value Up wrote. Rows with this pair that were created any other way
            // are removed as well.
            migrationBuilder.Sql(@"DELETE FROM TAB_EINGANGPORTAKTION
	                                WHERE RefIdEingangPortaktionDefinition = 'E0600000-0206-0000-6000-000000000000' --Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)
	                                 AND   RefIdModulPortaktionDefinition = 'DA000001-0206-0000-9000-000000000000' -- (Transponder-Schreiben erfolgreich signalisieren (Zeitdauer) (LED grün))
                                 ", false);
        }
    }
}
