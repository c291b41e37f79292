/*
 * EF Core migration that removes the RSA encryption settings table from the configuration
 * database. Up first copies every row of TAB_VERSCHLUESSELUNG_RSA into a newly created
 * TAB_VERSCHLUESSELUNG_RSA_TEMP table with identical columns, then drops the original. Down
 * recreates the original table and inserts one seed row. The copy has to run before the drop,
 * because its SELECT reads from the table being removed.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20201211060553_DropVerschluesselungRSA")]
    public partial class DropVerschluesselungRSA : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Must precede DropTable, otherwise the INSERT ... SELECT would read a table that no
            // longer exists and the stored settings would be lost.
            this.CopyRsaSettingsFromTuercontrollerToBaseService(migrationBuilder);

            migrationBuilder.DropTable(
                name: "TAB_VERSCHLUESSELUNG_RSA");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down rebuilds the schema only; rows held in the temp table are not copied back, so
            // the restored table contains just the seed row inserted below.
            migrationBuilder.CreateTable(
                name: "TAB_VERSCHLUESSELUNG_RSA",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsRsaKeyUsed = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    RsaKey = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_VERSCHLUESSELUNG_RSA", x => x.ID);
                });

            // The seed row has IsRsaKeyUsed set to false and null comment, mandant token and
            // RsaKey.
            migrationBuilder.InsertData(
                table: "TAB_VERSCHLUESSELUNG_RSA",
                columns: new[] { "ID", "S_COMMENT", "IsRsaKeyUsed", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RsaKey" },
                values: new object[] { new Guid("00000000-0000-0000-cccc-000000000001"), null, false, new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), "VerschluesselungRsaSeedData", null, null });
        }

        /// <summary>
        /// Creates the temp table with the same seven columns and types as the original, then
        /// copies all rows into it with raw SQL.
        /// </summary>
        private void CopyRsaSettingsFromTuercontrollerToBaseService(MigrationBuilder migrationBuilder)
        {
            migrationBuilder
                .CreateTable("TAB_VERSCHLUESSELUNG_RSA_TEMP", table => new {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsRsaKeyUsed = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    RsaKey = table.Column<string>(type: "TEXT", nullable: true)
                });

            // Both column lists name the same seven columns in the same order, so each value lands
            // in its matching column; an empty source table inserts nothing.
            string sqlInsertStatement = @"INSERT INTO TAB_VERSCHLUESSELUNG_RSA_TEMP (ID, S_COMMENT, IsRsaKeyUsed, S_LASTCHANGE,S_LASTMODIFIER, S_MANDANTTOKEN, RsaKey) SELECT ID, S_COMMENT, IsRsaKeyUsed, S_LASTCHANGE,S_LASTMODIFIER, S_MANDANTTOKEN, RsaKey FROM TAB_VERSCHLUESSELUNG_RSA";
            // Sql is queued with the other operations, so it runs after the CreateTable above and
            // before the DropTable in Up.
            migrationBuilder.Sql(sqlInsertStatement);
        }
    }
}
