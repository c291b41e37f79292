/*
 * Up drops the old key table and creates two tables. Each new table has a Guid ID key and the
 * shared audit columns (S_LASTCHANGE, S_LASTMODIFIER, S_COMMENT, S_MANDANTTOKEN). Values point to
 * their action through RefIdBuchungAktion, but no foreign key or index is declared, so the
 * database does not enforce that link. Down drops the two tables in the reverse order of their
 * creation.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Replaces the per-employee booking keys (TAB_BUCHUNGTASTE) by the booking actions of the
    /// profile and the values asked for when one is booked; AddDataTABBuchungAktion fills the actions.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20201215120000_AddTabBuchungAktionen")]
    public class AddTabBuchungAktionen : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // DropTable removes the table together with its rows, and nothing in Up copies them
            // into the new tables.
            migrationBuilder.DropTable(name: "TAB_BUCHUNGTASTE");

            // Name, AnzeigeName, Type and Kategorie are required text, and the three sort numbers
            // are required ints. Only IconId may be null. No unique index is set on Name, so the
            // schema allows two actions with the same name.
            migrationBuilder.CreateTable(
                name: "TAB_BUCHUNGAKTIONEN",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: false),
                    AnzeigeName = table.Column<string>(nullable: false),
                    Type = table.Column<string>(nullable: false),
                    Kategorie = table.Column<string>(nullable: false),
                    Sortierung = table.Column<int>(nullable: false),
                    SortierungZeile = table.Column<int>(nullable: false),
                    SortierungSpalte = table.Column<int>(nullable: false),
                    IconId = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_BUCHUNGAKTIONEN", x => x.ID);
                });

            // RefIdBuchungAktion is required, but because no foreign key is declared, deleting an
            // action leaves its values in place.
            migrationBuilder.CreateTable(
                name: "TAB_BUCHUNGVALUES",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    RefIdBuchungAktion = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Use = table.Column<string>(nullable: false),
                    DefaultValue = table.Column<string>(nullable: false),
                    InputControl = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_BUCHUNGVALUES", x => x.ID);
                });
        }

        /// <summary>
        /// Dropping a table also drops its rows.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "TAB_BUCHUNGVALUES");
            migrationBuilder.DropTable(name: "TAB_BUCHUNGAKTIONEN");
        }
    }
}
