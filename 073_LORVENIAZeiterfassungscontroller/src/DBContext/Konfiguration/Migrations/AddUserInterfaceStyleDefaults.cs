/*
 * An Entity Framework Core migration that swaps the six seeded rows of TAB_BUCHUNGAKTIONEN for
 * rows with new IDs and adds three colour columns to TAB_USERINTERFACEPARAMETER. Up deletes the
 * old seed rows, adds the columns, inserts the replacement rows and then fills the colours for one
 * parameter row. Down reverses this by deleting the new rows, dropping the columns and
 * re-inserting the old rows under their old IDs. Both methods depend on the exact IDs in each
 * other, so any ID changed on one side must be changed on the other.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class AddUserInterfaceStyleDefaults : Migration
    {
        /// <summary>
        /// Applies the schema and seed changes in a fixed order: old seed rows first, then new
        /// columns, then new rows, then the column values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The six deletes remove the rows whose content is inserted again further down under
            // new IDs. Without them, the table would hold each action twice, once under the old ID
            // and once under the new.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("47dcfc10-4f81-424e-967b-99b3f1fb4814"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("4956c92c-0fa3-4e35-8406-5a4ee4ca3148"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("a69b289e-9505-45f3-8e3c-204594925bff"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("d2bf26d0-928d-4fd8-8b8e-a86a0a9cce0a"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("df27ab3d-5dd8-41cb-89ea-1b7854f6b6c5"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ff7b1c0b-c3b8-48c5-930b-a7b3e168af12"));

            // Each new column is non-nullable with an empty-string default. Existing rows of
            // TAB_USERINTERFACEPARAMETER therefore receive "" instead of leaving the column
            // without a value, which a NOT NULL column would not allow.
            migrationBuilder.AddColumn<string>(
                name: "ActiveColorDefault",
                table: "TAB_USERINTERFACEPARAMETER",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "DisplayBackgroundColorDefault",
                table: "TAB_USERINTERFACEPARAMETER",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "TextColorDefault",
                table: "TAB_USERINTERFACEPARAMETER",
                nullable: false,
                defaultValue: "");

            // Every inserted row matches a deleted row field for field except for ID. For example,
            // Kommen keeps BuchungslogikStandardaktionType "1", Sortierung 1 and Type "1". The
            // pairs (SortierungZeile, SortierungSpalte) run through (1,1), (1,2), (2,1), (2,2),
            // (3,1) and (3,2), each exactly once. Kommen is the only row with a non-null
            // BuchungslogikStandardaktionType.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[,]
                {
                    { new Guid("44858a34-4c38-4c58-97b0-89433cb656bb"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" },
                    { new Guid("90209b5e-167a-4f47-a677-25d9d5687af5"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" },
                    { new Guid("ca45dc19-5615-4fee-9422-9b9574129a0f"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" },
                    { new Guid("6f9f079b-331a-4313-87ec-2968576abdf2"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" },
                    { new Guid("50d74415-613c-4d7e-af6a-0b9708f0b790"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" },
                    { new Guid("e9d1e419-f8e7-4931-b891-329aa816f4d8"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" }
                });

            // This update has to come after the AddColumn calls, because it writes into those
            // columns. It sets six-digit hex colour strings on the one parameter row with this ID.
            // Any other rows keep the empty-string default.
            migrationBuilder.UpdateData(
                table: "TAB_USERINTERFACEPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                columns: new[] { "ActiveColorDefault", "DisplayBackgroundColorDefault", "TextColorDefault" },
                values: new object[] { "#2196F3", "#000000", "#BABABA" });
        }

        /// <summary>
        /// Restores the previous state in reverse: new seed rows out, colour columns dropped, old
        /// seed rows back with their original IDs.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These deletes remove exactly the six IDs that Up inserted. Any other rows in the
            // table are not touched.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("44858a34-4c38-4c58-97b0-89433cb656bb"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("50d74415-613c-4d7e-af6a-0b9708f0b790"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6f9f079b-331a-4313-87ec-2968576abdf2"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("90209b5e-167a-4f47-a677-25d9d5687af5"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ca45dc19-5615-4fee-9422-9b9574129a0f"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("e9d1e419-f8e7-4931-b891-329aa816f4d8"));

            // Dropping the three columns also discards whatever colour values were stored in them,
            // including the ones Up wrote, so Down does not need to undo the UpdateData step.
            migrationBuilder.DropColumn(
                name: "ActiveColorDefault",
                table: "TAB_USERINTERFACEPARAMETER");

            migrationBuilder.DropColumn(
                name: "DisplayBackgroundColorDefault",
                table: "TAB_USERINTERFACEPARAMETER");

            migrationBuilder.DropColumn(
                name: "TextColorDefault",
                table: "TAB_USERINTERFACEPARAMETER");

            // Re-inserts the original seed rows under the IDs that Up deleted. The values are the
            // same as in Up's insert, so only the IDs differ between the two versions of each
            // action.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[,]
                {
                    { new Guid("ff7b1c0b-c3b8-48c5-930b-a7b3e168af12"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" },
                    { new Guid("a69b289e-9505-45f3-8e3c-204594925bff"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" },
                    { new Guid("4956c92c-0fa3-4e35-8406-5a4ee4ca3148"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" },
                    { new Guid("d2bf26d0-928d-4fd8-8b8e-a86a0a9cce0a"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" },
                    { new Guid("47dcfc10-4f81-424e-967b-99b3f1fb4814"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" },
                    { new Guid("df27ab3d-5dd8-41cb-89ea-1b7854f6b6c5"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" }
                });
        }
    }
}
