/*
 * Creates the EinstellungenZeProfil settings table when this migration is applied, and drops it
 * when the migration is rolled back. The Migration attribute links it to
 * DevicecontrollerConfigurationDBContext and gives the ID that sets its place in the migration
 * order. Up and Down are exact inverses.
 */
#nullable disable

using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250603132314_AddEinstellungenZEProfil")]
    /// <inheritdoc />
    public partial class AddEinstellungenZEProfil : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // GUID columns are stored as TEXT, and int and bool columns as INTEGER. Only the two
            // UUID columns are required. Every setting is nullable, so a row may leave any value
            // unset.
            migrationBuilder.CreateTable(
                name: "EinstellungenZeProfil",
                columns: table => new
                {
                    EinstellungenZeProfilUUID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ZeProfilUUID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ZeTimeoutInSekunden = table.Column<int>(type: "INTEGER", nullable: true),
                    ZeUblgJobIntervallInMinuten = table.Column<int>(type: "INTEGER", nullable: true),
                    ZwDatenVersenden = table.Column<int>(type: "INTEGER", nullable: true),
                    ZwDatenAbholen = table.Column<int>(type: "INTEGER", nullable: true),
                    ZeUblgJobIstAktiv = table.Column<bool>(type: "INTEGER", nullable: true),
                    ZwAusweisMussAbgeholtWerden = table.Column<bool>(type: "INTEGER", nullable: true),
                    ZwNachUrlaubImportVerlaengern = table.Column<int>(type: "INTEGER", nullable: true),
                    ZwDatenAbholenEventBased = table.Column<bool>(type: "INTEGER", nullable: true),
                    ZwDatenAbholenEventBasedInSek = table.Column<int>(type: "INTEGER", nullable: true),
                    ZeMaxJobAnzahl = table.Column<int>(type: "INTEGER", nullable: true),
                    ZwBereichOffenhalteNetto = table.Column<int>(type: "INTEGER", nullable: true),
                    ZwAutomatischeOeSchliessung = table.Column<int>(type: "INTEGER", nullable: true),
                    ZeLogLevel = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Only EinstellungenZeProfilUUID forms the key. ZeProfilUUID has no unique
                    // constraint, index or foreign key here, so the schema allows several rows for
                    // one profile.
                    table.PrimaryKey("PK_EinstellungenZeProfil", x => x.EinstellungenZeProfilUUID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every settings row stored in it, so rolling back
            // loses that data.
            migrationBuilder.DropTable(
                name: "EinstellungenZeProfil");
        }
    }
}
