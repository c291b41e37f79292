/*
 * Replaces the six seeded rows of TAB_BUCHUNGAKTIONEN (Kommen, Gehen, Pausenbeginn, Pausenende,
 * Dienstgang Beginn, Dienstgang Ende) with copies under new IDs, and at the same time changes the
 * Kommen row's BuchungslogikStandardaktionType from "Start" to "1". Up deletes the rows by their
 * old IDs and inserts the new ones. Down deletes the new IDs and reinserts the old rows with
 * "Start" restored. In both directions each row keeps its display name, icon, categories,
 * modifier, sort positions and Type. The rows Up inserts are the ones listed in the HasData seed
 * of the attached target model, so the database and the model agree after Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class BuchungaktionWildcardDefaultBugfix : Migration
    {
        /// <summary>
        /// ID is the key and every row gets a new ID, so the rows are removed and added again
        /// rather than updated in place. Values elsewhere that hold an old ID, such as
        /// RefIdBuchungAktion in TAB_BUCHUNGVALUES or TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN, are not
        /// touched here.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each DeleteData removes only the row with the matching ID; if that row is already
            // gone, the delete affects nothing. This is the old Pausenbeginn row, the ID that Down
            // reinserts under that name.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("0647f114-14f1-41bc-9135-9ff83fabb926"));

            // Old Pausenende row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("2d1d56ec-579f-47e9-85bf-61c266cf9c91"));

            // Old Dienstgang Ende row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("5909824e-7445-4f11-8ae2-aef9fcaa4c39"));

            // Old Gehen row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6937156a-b565-4053-99bc-31d0bcf3fae1"));

            // Old Kommen row, the one Down writes back with BuchungslogikStandardaktionType
            // "Start".
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("c93dcde2-47d0-4aff-b220-ba1c9ec3866a"));

            // Old Dienstgang Beginn row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("d66c7825-a715-4595-ab51-56a4f69356be"));

            // Values map to the columns by position. The third value, "1", goes to
            // BuchungslogikStandardaktionType, and it is the only value apart from ID that differs
            // from the old Kommen row. The last four values are Sortierung, SortierungSpalte,
            // SortierungZeile and Type.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("47cbedee-0b31-464a-9e4e-edcb5e1e95e6"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Gehen and the four rows after it leave BuchungslogikStandardaktionType null. Every
            // row leaves S_COMMENT and S_MANDANTTOKEN null. The model allows this because those
            // columns are not required; only AnzeigeName, Kategorie, Name and Type must be
            // non-null.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8eafe4ca-3581-482e-ae49-462d63ec597a"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Sortierung 5 puts Dienstgang Beginn fifth overall. SortierungZeile 3 and
            // SortierungSpalte 2 put it in row 3, column 2, and Dienstgang Ende takes column 1 of
            // the same row.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("b78e1cdb-f46e-4c49-8621-5c6addc19088"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Kategorie holds two names joined by a semicolon, here Dienstgang and
            // WildcardCategory. Each seeded row carries WildcardCategory as its second name.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("1ad5b855-b3fd-4319-b40f-9425b95c142a"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Pausenbeginn and Pausenende share SortierungZeile 2, at columns 1 and 2, with
            // Sortierung 3 and 4. They come after Kommen and Gehen, which use row 1 with
            // Sortierung 1 and 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("3f210dae-27ef-4889-8d02-9b62e20d7ed2"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Type is a required text column, so numbers such as 32 are written as strings.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("78e305e7-b2e3-4922-9e87-c150216700c1"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Undoes Up by deleting the six new IDs and reinserting the six old ones. The old and new
        /// keys never collide, but without the deletes the table would keep both sets, twelve rows
        /// in all.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The deletes here run in ascending ID order rather than in the order Up used. Each
            // one names a single key, so their order does not change the result.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("1ad5b855-b3fd-4319-b40f-9425b95c142a"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("3f210dae-27ef-4889-8d02-9b62e20d7ed2"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("47cbedee-0b31-464a-9e4e-edcb5e1e95e6"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("78e305e7-b2e3-4922-9e87-c150216700c1"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8eafe4ca-3581-482e-ae49-462d63ec597a"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("b78e1cdb-f46e-4c49-8621-5c6addc19088"));

            // Reinserts the old Kommen row with BuchungslogikStandardaktionType "Start", the only
            // value apart from ID that differs from what Up wrote.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("c93dcde2-47d0-4aff-b220-ba1c9ec3866a"), "Kommen", "Start", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("6937156a-b565-4053-99bc-31d0bcf3fae1"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("d66c7825-a715-4595-ab51-56a4f69356be"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("5909824e-7445-4f11-8ae2-aef9fcaa4c39"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("0647f114-14f1-41bc-9135-9ff83fabb926"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // An insert fails on the primary key if a row with that old ID is still present, so
            // Down expects the state that Up left.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("2d1d56ec-579f-47e9-85bf-61c266cf9c91"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }
    }
}
