/*
 * Migrates the configuration database by replacing the booking-action seed rows and adding a table
 * for device parameters. Up deletes twelve rows from TAB_BUCHUNGAKTIONEN by primary key, creates
 * TAB_HARDWAREPARAMETER, inserts six booking actions under new keys, and seeds one hardware
 * parameter row. Down drops the new table, deletes the six new action rows and inserts the same
 * six actions under other keys. Column names such as ID, S_LASTCHANGE, S_COMMENT, S_LASTMODIFIER
 * and S_MANDANTTOKEN are the mapped names the designer snapshot gives to Id, LastChange, Comment,
 * LastModifier and MandantToken; all other columns keep their property names.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class AddHardwareParameter : Migration
    {
        /// <summary>
        /// Steps run in the order written: the deletes come first, then the new table is created,
        /// then the inserts follow. The hardware seed insert has to come after CreateTable, because
        /// its target table does not exist before that call.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each DeleteData removes one row, matched only by its ID value; twelve such deletes
            // follow in sequence.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("20691df4-c788-485b-a44d-71f6cb6c7eb0"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("42904092-b166-43e1-8337-76792b3b7e96"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("745a3ab9-5884-409b-b345-3560aa0be823"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("c532e1f6-6411-4e5b-86d6-a262c1807290"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("e0e33c82-fc64-4bf8-99ca-1158c9c3c3a6"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("fbf93d97-a79d-4679-afc1-fdecd993c41d"));

            // This delete and the five after it use keys that none of Down's inserts writes back;
            // only the six keys above reappear in Down.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("47cbedee-0b31-464a-9e4e-edcb5e1e95e6"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8eafe4ca-3581-482e-ae49-462d63ec597a"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("b78e1cdb-f46e-4c49-8621-5c6addc19088"));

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
                keyValue: new Guid("78e305e7-b2e3-4922-9e87-c150216700c1"));

            // The five int columns and ID and S_LASTCHANGE are declared non-nullable, so every row
            // must supply them; the three string columns accept null.
            migrationBuilder.CreateTable(
                name: "TAB_HARDWAREPARAMETER",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    BarcodeMode = table.Column<int>(nullable: false),
                    DisplayBrightnessCommon = table.Column<int>(nullable: false),
                    DisplayBrightnessHome = table.Column<int>(nullable: false),
                    KeyBeep = table.Column<int>(nullable: false),
                    KeyRepeat = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The primary key on ID is the table's only constraint, so nothing in the
                    // schema limits it to a single row.
                    table.PrimaryKey("PK_TAB_HARDWAREPARAMETER", x => x.ID);
                });

            // Each values array is matched by position to its fourteen-entry columns array, so
            // both must stay in the same order. This Kommen row is the only seeded action with
            // BuchungslogikStandardaktionType set, here to "1"; S_COMMENT and S_MANDANTTOKEN are
            // written as null.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("80b64897-72ce-4d58-9180-850ff2fe19c1"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Gehen takes Sortierung 2 and sits at SortierungZeile 1, SortierungSpalte 2, next to
            // Kommen at row 1, column 1.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7646d192-6b3b-483e-aade-0abf0426c08d"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Sortierung and grid position are separate values: Dienstgang Beginn has Sortierung 5
            // yet column 2, while Dienstgang Ende below has Sortierung 6 and column 1.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("58109096-45ac-4366-889a-d785ac035082"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Across the six rows, SortierungZeile 1 to 3 and SortierungSpalte 1 to 2 are each
            // paired once, so the rows fill a three-by-two grid with no position used twice.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7660c465-a66d-4725-8c8e-89526bdda9b1"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Kategorie holds two entries joined by a semicolon, the second being WildcardCategory
            // for every seeded action.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8191b43a-3da7-44a7-9a06-ecbbc82bd2eb"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Pausenende completes row 2 at column 2; its Type, like the others, is stored as a
            // string even though the values are numeric.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("de70d658-8c34-45b0-8f2b-a378c770ae11"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            // The column list here is ordered differently from CreateTable, which is harmless
            // because values pair with this columns array by position, not with the table
            // definition. The row is marked by S_LASTMODIFIER "HardwareParameterSeedData" and
            // leaves S_COMMENT and S_MANDANTTOKEN null.
            migrationBuilder.InsertData(
                table: "TAB_HARDWAREPARAMETER",
                columns: new[] { "ID", "BarcodeMode", "S_COMMENT", "DisplayBrightnessCommon", "DisplayBrightnessHome", "KeyBeep", "KeyRepeat", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN" },
                values: new object[] { new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"), 0, null, 50, 50, -1, 4000, new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), "HardwareParameterSeedData", null });
        }

        /// <summary>
        /// Down undoes Up in reverse: the new table goes first, then the new-key action rows are
        /// deleted, then the actions are inserted again under the earlier keys.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards its seeded row, so no separate DeleteData is needed
            // for it.
            migrationBuilder.DropTable(
                name: "TAB_HARDWAREPARAMETER");

            // These six deletes target exactly the keys Up inserted, listed in key order rather
            // than the order Up wrote them.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("58109096-45ac-4366-889a-d785ac035082"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7646d192-6b3b-483e-aade-0abf0426c08d"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7660c465-a66d-4725-8c8e-89526bdda9b1"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("80b64897-72ce-4d58-9180-850ff2fe19c1"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8191b43a-3da7-44a7-9a06-ecbbc82bd2eb"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("de70d658-8c34-45b0-8f2b-a378c770ae11"));

            // Kommen returns under c532e1f6, the fourth key Up deletes, with the same field values
            // as Up's Kommen row, including BuchungslogikStandardaktionType "1".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("c532e1f6-6411-4e5b-86d6-a262c1807290"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Gehen is restored under 20691df4, the first key Up deletes, keeping row 1, column 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("20691df4-c788-485b-a44d-71f6cb6c7eb0"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Dienstgang Beginn is restored under 42904092, keeping Sortierung 5 at row 3, column
            // 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("42904092-b166-43e1-8337-76792b3b7e96"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Dienstgang Ende is restored under fbf93d97, keeping Sortierung 6 at row 3, column 1.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("fbf93d97-a79d-4679-afc1-fdecd993c41d"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Pausenbeginn is restored under 745a3ab9, keeping Sortierung 3 at row 2, column 1.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("745a3ab9-5884-409b-b345-3560aa0be823"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Pausenende is restored under e0e33c82, keeping Sortierung 4 at row 2, column 2,
            // which closes the same grid that Up builds.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("e0e33c82-fc64-4bf8-99ca-1158c9c3c3a6"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }
    }
}
