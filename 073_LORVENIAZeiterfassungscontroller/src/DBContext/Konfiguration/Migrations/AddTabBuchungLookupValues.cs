/*
 * Creates the lookup table with the shared audit columns and a Guid ID key. Each row points to a
 * booking value through RefIdBuchungValue, with no foreign key or index declared. Key and
 * Kategorien are required, while DisplayValue and Sortierung may be null; unlike the sort columns
 * of the action table, Sortierung here is a nullable int. Down drops the table with all its rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Adds the choices of a booking value (lookups); AddGiltVonBis adds their validity dates.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220120120000_AddTabBuchungLookupValues")]
    public class AddTabBuchungLookupValues : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TAB_BUCHUNGLOOKUPVALUES",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    RefIdBuchungValue = table.Column<Guid>(nullable: false),
                    Key = table.Column<string>(nullable: false),
                    Kategorien = table.Column<string>(nullable: false),
                    DisplayValue = table.Column<string>(nullable: true),
                    Sortierung = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_BUCHUNGLOOKUPVALUES", x => x.ID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "TAB_BUCHUNGLOOKUPVALUES");
        }
    }
}
