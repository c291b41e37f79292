/*
 * Schema migration that links profile rows in UuZ_Profil to a new signing table in both
 * directions. Each UuZ_ProfilSignierung row may point back to a profile through PZG_ID, and a
 * profile may point to one signing row through the new PZU_ID column. Up adds the column, creates
 * the table with its own foreign key, builds the indexes, and adds the profile-side foreign key
 * last. Down removes these in reverse dependency order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250227123653_AddTabProfilSignierung")]
    public partial class AddTabProfilSignierung : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable so existing profile rows stay valid without a signing entry.
            // Its foreign key is added only at the end, once the target table exists.
            migrationBuilder.AddColumn<int>(
                name: "PZU_ID",
                table: "UuZ_Profil",
                type: "int",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "UuZ_ProfilSignierung",
                columns: table => new
                {
                    PZS_ID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PZG_ID = table.Column<int>(type: "int", nullable: true),
                    PZU_ID = table.Column<int>(type: "int", nullable: true),
                    PZS_Signierung = table.Column<string>(type: "TEXT", nullable: true),
                    PZS_Prüfung = table.Column<string>(type: "TEXT", nullable: true),
                    BES_DT_Anlage = table.Column<DateTime>(type: "datetime", nullable: false, defaultValueSql: "GETDATE()"),
                    BES_Anlage_von = table.Column<string>(type: "TEXT", nullable: true),
                    BES_User_Anlage = table.Column<string>(type: "TEXT", maxLength: 200, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UuZ_ProfilSignierung", x => x.PZS_ID);
                    // Restrict blocks deleting a profile while signing rows still reference it
                    // through PZG_ID.
                    table.ForeignKey(
                        name: "FK_UuZ_ProfilSignierung_UuZ_Profil_PZG_ID",
                        column: x => x.PZG_ID,
                        principalTable: "UuZ_Profil",
                        principalColumn: "PZG_ID",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateIndex(
                name: "IX_UuZ_Profil_PZU_ID",
                table: "UuZ_Profil",
                column: "PZU_ID");

            migrationBuilder.CreateIndex(
                name: "IX_UuZ_ProfilSignierung_PZG_ID",
                table: "UuZ_ProfilSignierung",
                column: "PZG_ID");

            migrationBuilder.CreateIndex(
                name: "IX_UuZ_ProfilSignierung_PZU_ID",
                table: "UuZ_ProfilSignierung",
                column: "PZU_ID");

            // This foreign key must come after CreateTable, because PZS_ID has to exist as the
            // principal key. No onDelete is passed, so the default of no action applies.
            migrationBuilder.AddForeignKey(
                name: "FK_UuZ_Profil_UuZ_ProfilSignierung_PZU_ID",
                table: "UuZ_Profil",
                column: "PZU_ID",
                principalTable: "UuZ_ProfilSignierung",
                principalColumn: "PZS_ID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This is dropped first because UuZ_ProfilSignierung cannot be dropped while
            // UuZ_Profil still holds a foreign key to it.
            migrationBuilder.DropForeignKey(
                name: "FK_UuZ_Profil_UuZ_ProfilSignierung_PZU_ID",
                table: "UuZ_Profil");

            migrationBuilder.DropTable(
                name: "UuZ_ProfilSignierung");

            // The index is removed before its column, since PZU_ID cannot be dropped while an
            // index still covers it.
            migrationBuilder.DropIndex(
                name: "IX_UuZ_Profil_PZU_ID",
                table: "UuZ_Profil");

            migrationBuilder.DropColumn(
                name: "PZU_ID",
                table: "UuZ_Profil");
        }
    }
}
