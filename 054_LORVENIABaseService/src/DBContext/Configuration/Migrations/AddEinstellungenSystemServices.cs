/*
 * Entity Framework Core migration that seeds two disabled settings rows, SysServiceFtp and
 * SysServiceSsh, into TAB_EINSTELLUNG and removes them again on rollback. Up inserts both rows
 * with fixed GUID keys, and Down deletes each row by the same key.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

/// <inheritdoc />
[DbContext(typeof(DevicecontrollerConfigurationDBContext))]
[Migration("20260923115032_AddEinstellungenSystemServices")]
public partial class AddEinstellungenSystemServices : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Fixed GUIDs let Down find these exact rows. Each row starts disabled and not required,
        // with null Wert and DefaultWert, Scope 0, and S_LASTMODIFIER set to EinstellungSeedData.
        migrationBuilder.InsertData(
            table: "TAB_EINSTELLUNG",
            columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Scope", "Wert" },
            values: new object[,]
            {
                { new Guid("050f88a7-4cae-4ebd-bd22-db22bbf4cdeb"), null, false, null, false, false, new DateTime(2026, 9, 23, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "SysServiceFtp", 0, null },
                { new Guid("442a60c3-096a-4b64-a473-de2225d9e7a5"), null, false, null, false, false, new DateTime(2026, 9, 23, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "SysServiceSsh", 0, null }
            }
        );
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Removes the SysServiceFtp row. The GUID must match the one inserted in Up, or the delete
        // finds no row.
        migrationBuilder.DeleteData(
            table: "TAB_EINSTELLUNG",
            keyColumn: "ID",
            keyValue: new Guid("050f88a7-4cae-4ebd-bd22-db22bbf4cdeb")
        );

        // Removes the SysServiceSsh row by its seeded key.
        migrationBuilder.DeleteData(
            table: "TAB_EINSTELLUNG",
            keyColumn: "ID",
            keyValue: new Guid("442a60c3-096a-4b64-a473-de2225d9e7a5")
        );
    }
}
