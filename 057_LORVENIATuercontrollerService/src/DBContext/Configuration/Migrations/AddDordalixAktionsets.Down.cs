/*
 * Rolls back the seed rows of the AddDordalixAktionsets migration through one Down override on a
 * partial Migration class. EF Core calls Down when the database is migrated to a point before this
 * migration. Each migrationBuilder call only records an operation, and the recorded operations run
 * in the order they are written. The sequence is keyed deletes by ID, then two keyed updates, then
 * three raw SQL deletes that match rows by their reference columns rather than by ID.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddDordalixAktionsets : Migration
    {
        /// <summary>
        /// Reverses AddDordalixAktionsets. It removes the seeded action sets, input actions, module
        /// actions and their link rows, resets two default durations, and deletes the signal
        /// entries created for the failed-write event. Each DeleteData targets one fixed ID, so
        /// running it against a database without that row deletes nothing for that step.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Eight TAB_MODULPORTAKTIONDEFINITION rows are removed first, each by primary key. Two
            // of them, da000002-0209-… and da000004-0209-…, are the same IDs the raw SQL at the
            // end of the method filters on as RefIdModulPortaktionDefinition, so those signal rows
            // are deleted after the definitions they reference.
            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000002-0209-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000004-0209-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100001-0205-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100002-0208-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100002-0209-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100004-0205-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100004-0208-0000-9000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da100004-0209-0000-9000-000000000000"));

            // Only two of the seven TAB_PORTAKTIONSETDEFINITION deletes happen here, for the
            // e0100000 and e0300000 IDs ending in 0010-7000. The other five follow after the link
            // and input action rows.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-ffff-0010-7000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-ffff-0010-7000-000000000000"));

            // Seven join-table rows are deleted by their own ID, not by the set and input action
            // pair they connect. A link row stored under a different ID for the same pair would
            // remain.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0008-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0208-0009-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0209-0010-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0008-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0208-0009-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0209-0010-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0209-0010-8000-000000000000"));

            // Seven input action definitions are removed after the link rows above. E0100000-0209,
            // E0300000-0209 and E0600000-0209 are also the RefIdEingangPortaktionDefinition values
            // that the three raw SQL deletes filter on.
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0205-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0208-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-0209-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0205-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0208-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-0209-0000-6000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-0209-0000-6000-000000000000"));

            // The remaining five set definitions, including the only e0600000 one, are deleted
            // once the link and input action rows above are gone.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-ffff-0008-7000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0100000-ffff-0009-7000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-ffff-0008-7000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0300000-ffff-0009-7000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0600000-ffff-0010-7000-000000000000"));

            // This is the only delete against TAB_PORTAKTIONDEFINITION in this method, and it runs
            // after every module action, set, link and input action delete above it.
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("ffffffff-0209-0000-5000-000000000000"));

            // These two module action rows are kept; only DauerStandard is written. It is set to 3
            // whatever its current value, and all other columns stay as they are. An ID that is
            // not present updates zero rows.
            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000002-0208-0000-9000-000000000000"),
                column: "DauerStandard",
                value: 3);

            migrationBuilder.UpdateData(
                table: "TAB_MODULPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("da000004-0208-0000-9000-000000000000"),
                column: "DauerStandard",
                value: 3);

            // Rows here are matched by reference columns rather than by ID. A row goes when
            // RefIdEingangPortaktionDefinition equals the given ID and
            // RefIdModulPortaktionDefinition is either listed module ID. For example, a row
            // pairing E0100000-0209-0000-6000-… with DA000004-0209-… is deleted, while one pairing
            // it with DA000004-0208-… stays. Each -- comment inside the SQL string runs only to
            // the end of its line, which is why every condition and the closing parenthesis start
            // on a new line.
            migrationBuilder.Sql(@"DELETE FROM TAB_EINGANGPORTAKTION
	                                WHERE RefIdEingangPortaktionDefinition = 'E0100000-0209-0000-6000-000000000000' --Standard Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
	                                 AND (   RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (hUPE))
		                                  OR RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                 )
                                 ", false);

            // Same filter, for the E0600000 input definition. Passing false for
            // suppressTransaction keeps the statement inside the migration's transaction instead
            // of running it on its own.
            migrationBuilder.Sql(@"DELETE FROM TAB_EINGANGPORTAKTION
	                                WHERE RefIdEingangPortaktionDefinition = 'E0600000-0209-0000-6000-000000000000' --Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
	                                 AND (   RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (hUPE))
		                                  OR RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                 )
                                 ", false);

            // This is the last of the three passes, for E0300000. Like the two before it, it
            // deletes every matching row, including matching rows inserted after the migration was
            // applied, not only the ones seeded with it.
            migrationBuilder.Sql(@"DELETE FROM TAB_EINGANGPORTAKTION
	                                WHERE RefIdEingangPortaktionDefinition = 'E0300000-0209-0000-6000-000000000000' --EMA passiv Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED
	                                 AND (   RefIdModulPortaktionDefinition = 'DA000004-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (hUPE))
		                                  OR RefIdModulPortaktionDefinition = 'DA000002-0209-0000-9000-000000000000' -- (Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot))
		                                 )
                                 ", false);
        }
    }
}
