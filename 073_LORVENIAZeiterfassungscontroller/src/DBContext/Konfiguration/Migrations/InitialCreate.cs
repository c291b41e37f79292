/*
 * Up creates the four tables TAB_BUCHUNGTASTE, TAB_IDENTMEDIUM, TAB_MESSAGES and TAB_MITARBEITER,
 * each keyed by a GUID ID and carrying the same four audit columns: S_LASTCHANGE, S_LASTMODIFIER,
 * S_COMMENT and S_MANDANTTOKEN. It then adds an index on RefIdMitarbeiter to three of the tables.
 * Down drops all four tables. The table, column and index names here must stay identical to those
 * in the BuildTargetModel of the same partial class, which describes the schema this migration
 * produces.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Every column declared with nullable: false becomes NOT NULL, which covers each GUID,
        /// int, bool and DateTime column. Among the string columns, only the ones marked IsRequired
        /// in the target model are NOT NULL, such as Name, AnzeigeName and IconUrl.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // RefIdMitarbeiter is an indexed column with no foreign key constraint. The database
            // therefore does not check that the ID exists in TAB_MITARBEITER, and deleting an
            // employee row leaves the rows that refer to it in place.
            migrationBuilder.CreateTable(
                name: "TAB_BUCHUNGTASTE",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: false),
                    AnzeigeName = table.Column<string>(nullable: false),
                    BuchungTyp = table.Column<int>(nullable: false),
                    IconUrl = table.Column<string>(nullable: false),
                    Sortierung = table.Column<int>(nullable: false),
                    RefIdMitarbeiter = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    // Primary key constraints are named PK_ followed by the table name, and each
                    // uses only the ID column.
                    table.PrimaryKey("PK_TAB_BUCHUNGTASTE", x => x.ID);
                });

            migrationBuilder.CreateTable(
                name: "TAB_IDENTMEDIUM",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Type = table.Column<string>(nullable: false),
                    Data = table.Column<string>(nullable: false),
                    RefIdMitarbeiter = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_IDENTMEDIUM", x => x.ID);
                });

            // Sended is NOT NULL, so a message row must be inserted with a timestamp even if the
            // message has not been sent yet.
            migrationBuilder.CreateTable(
                name: "TAB_MESSAGES",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Message = table.Column<string>(nullable: false),
                    Type = table.Column<string>(nullable: false),
                    IsPermanent = table.Column<bool>(nullable: false),
                    Sended = table.Column<DateTime>(nullable: false),
                    RefIdMitarbeiter = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_MESSAGES", x => x.ID);
                });

            // TAB_MITARBEITER has no index beyond its primary key. PersonToken is required but not
            // unique, so two employee rows may share the same token.
            migrationBuilder.CreateTable(
                name: "TAB_MITARBEITER",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    PersonToken = table.Column<string>(nullable: false),
                    IsActive = table.Column<bool>(nullable: false),
                    Vorname = table.Column<string>(nullable: true),
                    Nachname = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_MITARBEITER", x => x.ID);
                });

            // The indexes are created only after all the tables exist. They are non-unique, so a
            // single RefIdMitarbeiter value can appear in many button, ident-medium or message
            // rows.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_BUCHUNGTASTE_REFIDMITARBEITER",
                table: "TAB_BUCHUNGTASTE",
                column: "RefIdMitarbeiter");

            migrationBuilder.CreateIndex(
                name: "IX_TAB_IDENTMEDIUM_REFIDMITARBEITER",
                table: "TAB_IDENTMEDIUM",
                column: "RefIdMitarbeiter");

            migrationBuilder.CreateIndex(
                name: "IX_TAB_MESSAGES_REFIDMITARBEITER",
                table: "TAB_MESSAGES",
                column: "RefIdMitarbeiter");
        }

        /// <summary>
        /// Each DropTable also removes that table's indexes, so Down needs no DropIndex calls. No
        /// foreign keys link the tables, so they can be dropped in any order.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_BUCHUNGTASTE");

            migrationBuilder.DropTable(
                name: "TAB_IDENTMEDIUM");

            migrationBuilder.DropTable(
                name: "TAB_MESSAGES");

            migrationBuilder.DropTable(
                name: "TAB_MITARBEITER");
        }
    }
}
