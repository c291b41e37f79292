/*
 * Rewrites two seeded link rows in TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION so that
 * each references a different set definition. Up deletes both rows by ID and reinserts them with
 * the same IDs, comments, timestamps and input-action references, changing only
 * RefIdPortaktionsetDefinition. After Up, row e010… points to e0100000-ffff-0010-7000… and row
 * e030… points to e0300000-ffff-0010-7000…. Down repeats the delete-then-insert, pointing both
 * rows back to the shared set definition e0600000-ffff-0010-7000….
 */
using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
	[DbContext(typeof(TuercontrollerConfigurationDBContext))]
	[Migration("20220608060849_BugfixPortaktionSet")]
	public partial class BugfixPortaktionSet : Migration
	{
		/// <summary>
		/// Both deletes run before any insert because the inserted rows reuse the deleted primary
		/// keys; inserting first would collide on ID.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The delete matches on ID alone, so it removes the row whatever set definition it
			// currently references.
			migrationBuilder.DeleteData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				keyColumn: "ID",
				keyValue: new Guid("e0100000-0209-0010-8000-000000000000"));

			migrationBuilder.DeleteData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				keyColumn: "ID",
				keyValue: new Guid("e0300000-0209-0010-8000-000000000000"));

			// Only the last value differs from the row deleted above. S_MANDANTTOKEN stays null
			// and S_LASTCHANGE keeps its fixed seed date.
			migrationBuilder.InsertData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				columns: new[] {
					"ID",
					"S_COMMENT",
					"S_LASTCHANGE",
					"S_LASTMODIFIER",
					"S_MANDANTTOKEN",
					"RefIdEingangPortaktionDefinition",
					"RefIdPortaktionsetDefinition" },
				values: new object[] {
					new Guid("e0300000-0209-0010-8000-000000000000"),
					"Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
					new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
					"PortaktionsetPortaktionDefinitionSeedData",
					null,
					new Guid("e0300000-0209-0000-6000-000000000000"),
					new Guid("e0300000-ffff-0010-7000-000000000000")
				});

			// Has the same shape as the previous insert, linking input action
			// e0100000-0209-0000-6000… to set e0100000-ffff-0010-7000….
			migrationBuilder.InsertData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				columns: new[] {
					"ID",
					"S_COMMENT",
					"S_LASTCHANGE",
					"S_LASTMODIFIER",
					"S_MANDANTTOKEN",
					"RefIdEingangPortaktionDefinition",
					"RefIdPortaktionsetDefinition" },
				values: new object[] {
					new Guid("e0100000-0209-0010-8000-000000000000"),
					"Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
					new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
					"PortaktionsetPortaktionDefinitionSeedData",
					null,
					new Guid("e0100000-0209-0000-6000-000000000000"),
					new Guid("e0100000-ffff-0010-7000-000000000000")
				});
		}

		/// <summary>
		/// Restores the state from before Up, in which both rows reference one set definition.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Follows the same key order as Up: both deletes finish before the inserts.
			migrationBuilder.DeleteData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				keyColumn: "ID",
				keyValue: new Guid("e0100000-0209-0010-8000-000000000000"));

			migrationBuilder.DeleteData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				keyColumn: "ID",
				keyValue: new Guid("e0300000-0209-0010-8000-000000000000"));

			// Reinserts this row with set reference e0600000-ffff-0010-7000…, undoing Up's change.
			migrationBuilder.InsertData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				columns: new[] {
					"ID",
					"S_COMMENT",
					"S_LASTCHANGE",
					"S_LASTMODIFIER",
					"S_MANDANTTOKEN",
					"RefIdEingangPortaktionDefinition",
					"RefIdPortaktionsetDefinition" },
				values: new object[] {
					new Guid("e0300000-0209-0010-8000-000000000000"),
					"Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
					new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
					"PortaktionsetPortaktionDefinitionSeedData",
					null,
					new Guid("e0300000-0209-0000-6000-000000000000"),
					new Guid("e0600000-ffff-0010-7000-000000000000")
				});

			// Mirrors the insert above for row e010…, using the same shared set reference.
			migrationBuilder.InsertData(
				table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
				columns: new[] {
					"ID",
					"S_COMMENT",
					"S_LASTCHANGE",
					"S_LASTMODIFIER",
					"S_MANDANTTOKEN",
					"RefIdEingangPortaktionDefinition",
					"RefIdPortaktionsetDefinition" },
				values: new object[] {
					new Guid("e0100000-0209-0010-8000-000000000000"),
					"Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
					new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
					"PortaktionsetPortaktionDefinitionSeedData",
					null,
					new Guid("e0100000-0209-0000-6000-000000000000"),
					new Guid("e0600000-ffff-0010-7000-000000000000")
				});
		}
	}
}
