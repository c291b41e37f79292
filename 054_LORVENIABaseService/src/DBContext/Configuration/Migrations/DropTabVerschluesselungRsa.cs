/*
 * Entity Framework Core migration that removes the RSA table from the configuration database when
 * applied and recreates its schema when rolled back; the migrations tooling runs Up and Down
 * rather than other code.
 */
using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250227134701_DropTabVerschluesselungRsa")]
    public partial class DropTabVerschluesselungRsa : Migration
    {

        /// <summary>
        /// Runs when migrating forward past this migration; dropping the table discards every row
        /// it held.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TAB_VERSCHLUESSELUNG_RSA");
        }

        /// <summary>
        /// Reverses Up on rollback but restores only the table structure, so the rows removed by Up
        /// come back empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The store types map Guid and DateTime columns to TEXT and bool columns to INTEGER.
            migrationBuilder.CreateTable(
                name: "TAB_VERSCHLUESSELUNG_RSA",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    PUBLIC_KEY_MODULUS = table.Column<string>(type: "TEXT", nullable: true),
                    PUBLIC_KEY_EXPONENT = table.Column<bool>(type: "INTEGER", nullable: false),
                    IS_ACTIVE = table.Column<bool>(type: "INTEGER", nullable: false),
                    CREATION_DATE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CREATION_BY_USER = table.Column<string>(type: "TEXT", nullable: false),
                    CREATION_BY_APPLICATION = table.Column<string>(type: "TEXT", nullable: true),
                    CREATION_BY_HOST = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is on ID, so each row in the recreated table needs a
                    // distinct Guid.
                    table.PrimaryKey("PK_TAB_VERSCHLUESSELUNG_RSA", x => x.ID);
                });
        }
    }
}
