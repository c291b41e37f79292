/*
 * Entity Framework Core migration that creates the TAB_PROFILSIGNIERUNG table with ID as its
 * primary key and seeds two rows into it. Up creates the table before inserting, because the
 * inserts need the table to exist. Down reverses this by dropping the whole table.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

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
            // SQLite has no native Guid or date types, so ID, S_LASTCHANGE and LASTKEYUPDATE are
            // stored as TEXT. The maxLength of 512 on LASTKEYSOURCE is model metadata only, because
            // SQLite does not enforce TEXT lengths.
            migrationBuilder.CreateTable(
                name: "TAB_PROFILSIGNIERUNG",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    KEY = table.Column<string>(type: "TEXT", nullable: true),
                    MODE = table.Column<int>(type: "INTEGER", nullable: false),
                    LASTKEYUPDATE = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    LASTKEYSOURCE = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    SCOPE = table.Column<int>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The ID primary key means each seeded Guid must be distinct, or the second
                    // insert fails.
                    table.PrimaryKey("PK_TAB_PROFILSIGNIERUNG", x => x.ID);
                });

            // The values array is matched by position to the columns array, whose order differs
            // from the table definition, so both must be edited together. S_LASTMODIFIER is the
            // only non-nullable text column and gets a value here. This row has MODE 0 and SCOPE
            // 1, a null KEY, and LASTKEYUPDATE set to 2000-01-01 at offset +01:00.
            migrationBuilder.InsertData(
                table: "TAB_PROFILSIGNIERUNG",
                columns: new[] { "ID", "S_COMMENT", "KEY", "S_LASTCHANGE", "LASTKEYSOURCE", "LASTKEYUPDATE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MODE", "SCOPE" },
                values: new object[] { new Guid("52c5b7ab-a067-43c0-a200-0530258064f9"), null, null, new DateTime(2025, 2, 27, 0, 0, 0, 0, DateTimeKind.Unspecified), null, new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)), "ProfilSignierungSeedData", null, 0, 1 });

            // Same shape as the first row. Only the Guid, MODE 1 and SCOPE 2 differ.
            migrationBuilder.InsertData(
                table: "TAB_PROFILSIGNIERUNG",
                columns: new[] { "ID", "S_COMMENT", "KEY", "S_LASTCHANGE", "LASTKEYSOURCE", "LASTKEYUPDATE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "MODE", "SCOPE" },
                values: new object[] { new Guid("7fe9c2e2-fae1-4e0e-9d85-726fa3c5a56a"), null, null, new DateTime(2025, 2, 27, 0, 0, 0, 0, DateTimeKind.Unspecified), null, new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)), "ProfilSignierungSeedData", null, 1, 2 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes both seeded rows, so no DeleteData calls are needed.
            migrationBuilder.DropTable(
                name: "TAB_PROFILSIGNIERUNG");
        }
    }
}
