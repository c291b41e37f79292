/*
 * Creates and removes the schema for people with transponder data and for the links that assign
 * those people to entrances. Up creates the person table, then the link table with foreign keys to
 * it and to TAB_EINGANG, then the indexes, and Down drops both tables in reverse order.
 * TAB_EINGANG must already exist when Up runs, because the link table references it but this
 * migration does not create it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20210812134410_GALSALIX")]
    public partial class GALSALIX : Migration
    {
        /// <summary>
        /// Applies the schema change, and the order of steps matters because each foreign key needs
        /// its principal table in place first.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both transponder columns and the audit fields S_LASTCHANGE and S_LASTMODIFIER are
            // required, while the first and last names may be null.
            migrationBuilder.CreateTable(
                name: "TAB_GALSALIX_PERSON",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    Vorname = table.Column<string>(nullable: true),
                    Nachname = table.Column<string>(nullable: true),
                    TransponderCodierung = table.Column<string>(nullable: false),
                    TransponderAufdruck = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // Each person is identified by the Guid in ID, which the link table's
                    // GALSALIXPersonId refers to.
                    table.PrimaryKey("PK_TAB_GALSALIX_PERSON", x => x.ID);
                });

            // The person-entrance link table is created after TAB_GALSALIX_PERSON because its foreign key
            // points at that table.
            migrationBuilder.CreateTable(
                name: "TAB_GALSALIX_PERSON_EINGANG",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    GALSALIXPersonId = table.Column<Guid>(nullable: false),
                    EingangId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    // A link row has its own ID key rather than a key made of the person and
                    // entrance pair, and no unique index covers that pair, so the schema allows
                    // the same pair to be stored twice.
                    table.PrimaryKey("PK_TAB_GALSALIX_PERSON_EINGANG", x => x.ID);
                    // Deleting a person also deletes all of that person's entrance links.
                    table.ForeignKey(
                        name: "FK_TAB_GALSALIX_PERSON_EINGANG_TAB_GALSALIX_PERSON_GALSALIXPersonId",
                        column: x => x.GALSALIXPersonId,
                        principalTable: "TAB_GALSALIX_PERSON",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting an entrance also deletes every person link to it.
                    table.ForeignKey(
                        name: "FK_TAB_GALSALIX_PERSON_EINGANG_TAB_EINGANG_EingangId",
                        column: x => x.EingangId,
                        principalTable: "TAB_EINGANG",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Because the index is unique, an insert or update that gives a second person an
            // existing TransponderCodierung fails, while TransponderAufdruck values may repeat.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GALSALIX_PERSON_TransponderCodierung",
                table: "TAB_GALSALIX_PERSON",
                column: "TransponderCodierung",
                unique: true);

            // These indexes on the foreign key columns serve lookups of links by person or by
            // entrance, and the cascading deletes.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GALSALIX_PERSON_EINGANG_GALSALIXPersonId",
                table: "TAB_GALSALIX_PERSON_EINGANG",
                column: "GALSALIXPersonId");

            // Serves lookups of links by entrance, just as the previous index does for lookups by
            // person.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GALSALIX_PERSON_EINGANG_EingangId",
                table: "TAB_GALSALIX_PERSON_EINGANG",
                column: "EingangId");
        }

        /// <summary>
        /// Reverses Up, and dropping each table also drops its indexes and constraints, so no
        /// separate DropIndex calls are needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link table is dropped first, because its foreign key still references
            // TAB_GALSALIX_PERSON.
            migrationBuilder.DropTable(
                name: "TAB_GALSALIX_PERSON_EINGANG");

            // This removes all stored person and transponder data, while TAB_EINGANG and its rows
            // stay in place.
            migrationBuilder.DropTable(
                name: "TAB_GALSALIX_PERSON");
        }
    }
}
