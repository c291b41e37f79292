/*
 * Entity Framework Core migration that adds a table of three user interface colour strings and
 * moves six seeded rows of TAB_BUCHUNGAKTIONEN to new primary keys. Up deletes those rows by their
 * old IDs, creates TAB_USERINTERFACEPARAMETER, writes the same six rows back under new IDs and
 * seeds one colour row. Down reverses each step: it drops the new table, deletes the six rows by
 * their new IDs and restores them under the old ones. The two methods depend on each other's
 * hard-coded GUIDs, so an ID changed in one method must also be changed where the other method
 * uses it.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220711094143_AddUserInterfaceParameter")]
    public partial class AddUserInterfaceParameter : Migration
    {
        /// <summary>
        /// Applies the migration; EF Core runs it when the database is moved forward past this
        /// migration, and Down is its exact counterpart.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The six old rows are deleted before their replacements are inserted, so the table
            // never holds both copies of a row at the same time; each old ID here is inserted
            // again by Down.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("58109096-45ac-4366-889a-d785ac035082"));

            // Each delete matches one row only through the ID key column; the other columns of the
            // row play no part.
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

            // These deletes only name IDs, so they remove the rows whatever their column values
            // have become since they were seeded.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8191b43a-3da7-44a7-9a06-ecbbc82bd2eb"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("de70d658-8c34-45b0-8f2b-a378c770ae11"));

            // The three colour columns are declared non-nullable, so every row, including the seed
            // row below, must supply all three; the S_ columns are optional except S_LASTCHANGE.
            migrationBuilder.CreateTable(
                name: "TAB_USERINTERFACEPARAMETER",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    ActiveColor = table.Column<string>(nullable: false),
                    DisplayBackgroundColor = table.Column<string>(nullable: false),
                    TextColor = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // ID is the only key, so the seed row's GUID must not be reused by another row
                    // in this table.
                    table.PrimaryKey("PK_TAB_USERINTERFACEPARAMETER", x => x.ID);
                });

            // Values are matched to the columns array by position, so adding or reordering a
            // column means changing both arrays. Kommen is the only one of the six rows whose
            // BuchungslogikStandardaktionType is set; the other five pass null.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("4442bfc4-72d7-4534-91c0-e66d5748b584"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Same field values as the Gehen row removed above, with only the ID differing;
            // Kategorie holds semicolon-separated category names.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("aba8aae3-feb5-40aa-b6aa-512001b9503e"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // SortierungSpalte and SortierungZeile place each action in a two-column, three-row
            // grid: Kommen is at (1,1), Gehen at (2,1), Pausenbeginn at (1,2), Pausenende at
            // (2,2), Dienstgang Ende at (1,3) and this row at (2,3), so each of the six cells is
            // used exactly once.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8ea7fefc-2f78-4213-8136-ee81ae1c4b82"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Sortierung runs separately from the grid position: this row has Sortierung 6 but
            // sits in column 1, while Dienstgang Beginn has 5 and sits in column 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("550dc598-ac9b-4a46-8a3e-c3df1e9acd2a"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // The Type strings of the six rows are all different, so no two of these seeded
            // actions share a Type value.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("f6111892-08f8-4c7a-866f-b1a180ff5a38"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Last of the six reinserted rows; together with the deletes above, the net effect of
            // Up on TAB_BUCHUNGAKTIONEN is a change of primary key only.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("a9d57972-a62f-4634-ac15-2ddb7f16bdc3"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            // Seeds the single parameter row with six-digit hex colour strings; it fills the three
            // required colour columns, and S_LASTMODIFIER records which seed set wrote it.
            migrationBuilder.InsertData(
                table: "TAB_USERINTERFACEPARAMETER",
                columns: new[] { "ID", "ActiveColor", "S_COMMENT", "DisplayBackgroundColor", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "TextColor" },
                values: new object[] { new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"), "#2196F3", null, "#000000", new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), "UserInterfaceStyleParameterSeedData", null, "#BABABA" });
        }

        /// <summary>
        /// Rolls the migration back; it must leave TAB_BUCHUNGAKTIONEN exactly as Up found it, so
        /// its deletes use Up's new IDs and its inserts use Up's old ones.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes the seeded colour row, so no separate delete for it
            // is needed.
            migrationBuilder.DropTable(
                name: "TAB_USERINTERFACEPARAMETER");

            // The six deletes use the IDs inserted by Up; if any of those rows was changed after
            // Up ran, the change is lost here.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("4442bfc4-72d7-4534-91c0-e66d5748b584"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("550dc598-ac9b-4a46-8a3e-c3df1e9acd2a"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8ea7fefc-2f78-4213-8136-ee81ae1c4b82"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("a9d57972-a62f-4634-ac15-2ddb7f16bdc3"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("aba8aae3-feb5-40aa-b6aa-512001b9503e"));

            // After this delete none of the six rows is present, which makes room for the rows
            // restored below.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("f6111892-08f8-4c7a-866f-b1a180ff5a38"));

            // Restores the Kommen row under the ID that Up deleted, with the same values as the
            // row Up inserted.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("80b64897-72ce-4d58-9180-850ff2fe19c1"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7646d192-6b3b-483e-aade-0abf0426c08d"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // The values match Up's Dienstgang Beginn row field by field, so only the primary key
            // differs between the migrated and the rolled-back state.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("58109096-45ac-4366-889a-d785ac035082"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7660c465-a66d-4725-8c8e-89526bdda9b1"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8191b43a-3da7-44a7-9a06-ecbbc82bd2eb"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Last restore; once it has run, the six rows carry their earlier IDs and the data
            // that Up changed is back in place.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("de70d658-8c34-45b0-8f2b-a378c770ae11"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

        }
    }
}
