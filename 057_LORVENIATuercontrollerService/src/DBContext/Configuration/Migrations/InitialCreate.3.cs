using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Both tables reference TAB_EINGANGDEFINITION, and the second also references
        /// TAB_PARAMETERDEFINITION, so rows can only be inserted once those tables hold the
        /// referenced IDs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TAB_PORTAKTIONSETDEFINITION",
                columns: table => new
                {
                    ID = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CounterId = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Nr = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    RefIdEingangDefinition = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_PORTAKTIONSETDEFINITION", x => x.ID);
                    // Nr is nullable, and SQLite treats NULLs as distinct in unique constraints,
                    // so several rows with a NULL Nr may share one input definition.
                    table.UniqueConstraint("AK_TAB_PORTAKTIONSETDEFINITION_Nr_RefIdEingangDefinition", x => new { x.Nr, x.RefIdEingangDefinition });
                    // No delete action is given, so deleting an input definition that is still
                    // referenced here is rejected rather than cascaded.
                    table.ForeignKey(
                        name: "FK_TAB_PORTAKTIONSETDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID");
                });

            migrationBuilder.CreateTable(
                name: "TAB_EINGANGPARAMETERDEFINITION",
                columns: table => new
                {
                    ID = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Nr = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    RefIdEingangDefinition = table.Column<long>(nullable: false),
                    RefIdParameterDefinition = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINGANGPARAMETERDEFINITION", x => x.ID);
                    // Each parameter definition can be attached to a given input definition at
                    // most once.
                    table.UniqueConstraint("AK_TAB_EINGANGPARAMETERDEFINITION_RefIdEingangDefinition_RefIdParameterDefinition", x => new { x.RefIdEingangDefinition, x.RefIdParameterDefinition });
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETERDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID");
                    // Deleting a referenced parameter definition is likewise rejected while a row
                    // here still points to it.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETERDEFINITION_TAB_PARAMETERDEFINITION_RefIdParameterDefinition",
                        column: x => x.RefIdParameterDefinition,
                        principalTable: "TAB_PARAMETERDEFINITION",
                        principalColumn: "ID");
                });
        }
    }
}
