/*
 * Adds a settings table to the configuration database as an EF Core migration. Up creates
 * TAB_EINSTELLUNG with the shared S_ audit columns and a unique index on Name, and Down drops it
 * again. The Migration attribute's id sets where this step runs among the context's migrations,
 * and the partial BuildTargetModel records the model as it stands after it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
        [DbContext(typeof(TuercontrollerConfigurationDBContext))]
        [Migration("20210816104900_TCEinstellungen")]
        public partial class TCEinstellungen : Migration
        {
            /// <summary>
            /// Creates the settings table of the target model; TCEinstellungenSeedData fills it and
            /// RemoveTabEinstellung moves its rows to the base service and drops it.
            /// </summary>
            protected override void Up(MigrationBuilder migrationBuilder)
            {
                // The TEXT and INTEGER column types and the non-null S_LASTMODIFIER and Name
                // columns match the target model, where Guid and DateTime map to TEXT and the
                // required properties are IsRequired.
                migrationBuilder.CreateTable(
                    name: "TAB_EINSTELLUNG",
                    columns: table => new
                    {
                        ID = table.Column<Guid>(type: "TEXT", nullable: false),
                        S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                        DefaultIsEnabled = table.Column<bool>(type: "INTEGER", nullable: false),
                        DefaultWert = table.Column<string>(type: "TEXT", nullable: true),
                        IsEnabled = table.Column<bool>(type: "INTEGER", nullable: false),
                        S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                        S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                        S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                        Name = table.Column<string>(type: "TEXT", nullable: false),
                        Wert = table.Column<string>(type: "TEXT", nullable: true)
                    },
                    constraints: table =>
                    {
                        // The model marks ID as ValueGeneratedOnAdd, but the column has no
                        // default, so every row must arrive with its Guid already set.
                        table.PrimaryKey("PK_TAB_EINSTELLUNG", x => x.ID);
                    });

                // Each setting name can exist only once, so inserting a row with a name already
                // present fails.
                migrationBuilder.CreateIndex(
                    name: "IX_TAB_EINSTELLUNG_Name",
                    table: "TAB_EINSTELLUNG",
                    column: "Name",
                    unique: true);
            }

            protected override void Down(MigrationBuilder migrationBuilder)
            {
                // Dropping the table also removes its index and every stored row, so reverting
                // this migration keeps no settings.
                migrationBuilder.DropTable(
                    name: "TAB_EINSTELLUNG");
            }
        }
}
