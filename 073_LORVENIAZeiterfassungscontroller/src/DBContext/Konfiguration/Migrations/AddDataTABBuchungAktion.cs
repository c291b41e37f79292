/*
 * Adds eight fixed rows to the booking-action table TAB_BUCHUNGAKTIONEN when the migration is
 * applied and removes exactly those rows when it is rolled back. Up makes one InsertData call per
 * row, and Down makes one DeleteData call per row, finding each row by the same hard-coded ID. The
 * two methods must therefore keep the same set of GUIDs. The migration creates no table or column,
 * so TAB_BUCHUNGAKTIONEN and its columns must already exist when Up runs.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class AddDataTABBuchungAktion : Migration
    {
        /// <summary>
        /// Every row gets null for S_COMMENT and S_MANDANTTOKEN, the same fixed change timestamp
        /// and the modifier "Initial". The columns the model marks as required (AnzeigeName,
        /// Kategorie, Name and Type) are always filled. Re-running Up against a table that still
        /// holds these IDs fails on the ID primary key.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The columns are given by database name, so properties mapped to S_-prefixed columns
            // appear under those names. The values array must match the columns array position by
            // position, thirteen entries each.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7510b3d6-5690-4f1d-ad2b-1f797eeaa072"), "Kommen", null, "Kommen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // The three sort values agree in every row as Sortierung = (SortierungZeile - 1) * 2 +
            // SortierungSpalte. For Gehen that is (1 - 1) * 2 + 2 = 2, and for Pausenende it is (2
            // - 1) * 2 + 2 = 4.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("c18a95af-3f0c-4040-8760-f4b82c2b8fe5"), "Gehen", null, "Gehen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Type is stored as text, yet each row's value is a different power of two (1, 2, 4,
            // 8, 16, 32, 64, 128), so no two actions share a bit. Pausenbeginn takes 16.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("b489b867-c220-4a50-bcaf-140efef7f81a"), "Pausenbeginn", null, "Pausenbeginn", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("1f1f5307-2e23-41a7-a0af-b918c311f2ca"), "Pausenende", null, "Pausenende", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("0cf76724-9c0e-4c11-a1a4-7c0675d4cda1"), "Dienstgang Ende", null, "Dienstende", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 5, 1, 3, "4" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("9a6a5a7b-9b53-4f9e-8301-86285aa52a59"), "Dienstgang Beginn", null, "Dienstbeginn", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 6, 2, 3, "8" });

            // IconId need not equal Name: the F1 and F2 rows use Beginn and Ende as icon ids.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("499bb7f1-c380-45e9-b3a8-4152eca5f3e6"), "F1", null, "Beginn", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F1", 7, 1, 4, "64" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("2237fed7-7912-46f7-9eb7-1e94c0a78c33"), "F2", null, "Ende", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F2", 8, 2, 4, "128" });
        }

        /// <summary>
        /// Rows are deleted by primary key alone, so they go even if their other columns were
        /// changed after seeding. Any ID changed in Up must be changed here as well.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletion runs in a different order from the inserts in Up. Each call stands alone
            // and matches one ID. A row that is already gone makes its DELETE affect nothing.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("0cf76724-9c0e-4c11-a1a4-7c0675d4cda1"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("1f1f5307-2e23-41a7-a0af-b918c311f2ca"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("2237fed7-7912-46f7-9eb7-1e94c0a78c33"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("499bb7f1-c380-45e9-b3a8-4152eca5f3e6"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7510b3d6-5690-4f1d-ad2b-1f797eeaa072"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("9a6a5a7b-9b53-4f9e-8301-86285aa52a59"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("b489b867-c220-4a50-bcaf-140efef7f81a"));

            // This last call removes Gehen, completing the eight IDs inserted by Up.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("c18a95af-3f0c-4040-8760-f4b82c2b8fe5"));
        }
    }
}
