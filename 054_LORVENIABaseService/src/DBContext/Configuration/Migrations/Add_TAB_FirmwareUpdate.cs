using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

/// <inheritdoc />
[DbContext(typeof(DevicecontrollerConfigurationDBContext))]
[Migration("20250912063443_Add_TAB_FirmwareUpdate")]
public partial class Add_TAB_FirmwareUpdate : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // All columns are TEXT or INTEGER because SQLite has no native Guid, bool or DateTime
        // types. EF Core maps these values to and from those types.
        migrationBuilder.CreateTable(
            name: "TAB_FIRMWAREUPDATE",
            columns: table => new
            {
                ID = table.Column<Guid>(type: "TEXT", nullable: false),
                ISENABLEDAUTOUPDATE = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                ENDTIMEAUTOUPDATE = table.Column<string>(type: "TEXT", nullable: false),
                FEEDNAMEAUTOUPDATE = table.Column<string>(type: "TEXT", nullable: false),
                STARTTIMEAUTOUPDATE = table.Column<string>(type: "TEXT", nullable: false),
                S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_TAB_FIRMWAREUPDATE", x => x.ID);
            });

        // ISENABLEDAUTOUPDATE is left out, so the seeded row takes the column default false. The
        // fixed Guid lets later migrations address this row by key. The window runs from 22:00 to
        // 23:59 as plain "HH:mm" strings, so it starts and ends on the same day. S_COMMENT and
        // S_MANDANTTOKEN stay null.
        migrationBuilder.InsertData(
            table: "TAB_FIRMWAREUPDATE",
            columns: new[]
            {
                "ID", "S_COMMENT", "ENDTIMEAUTOUPDATE", "FEEDNAMEAUTOUPDATE",
                "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "STARTTIMEAUTOUPDATE"
            },
            values: new object[]
            {
                new Guid("9be6e1ea-f88b-455c-ba44-d0936d549eda"),
                null,
                "23:59",
                "stable",
                new DateTime(2026, 9, 12), // deterministischer Wert (nicht DateTime.Now)
                "FirmwareUpdateData",
                null,
                "22:00"
            });
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Rolling back drops the table, including the seeded row and any edits made to it.
        migrationBuilder.DropTable(
            name: "TAB_FIRMWAREUPDATE");
    }
}
