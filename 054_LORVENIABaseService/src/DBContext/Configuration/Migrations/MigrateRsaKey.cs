/*
 * EF Core migration that copies the stored RSA key into a single signing-profile row and records
 * that the change came from a migration; Down is empty, so reverting leaves the copied key in
 * place.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations;

/// <inheritdoc />
[DbContext(typeof(DevicecontrollerConfigurationDBContext))]
[Migration("20250227124050_MigrateRsaKey")]
public partial class MigrateRsaKey : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The scalar subquery sets KEY to NULL if the RSA table is empty. COLLATE NOCASE matches
        // the ID regardless of letter case. The timestamp is local time with its offset, formatted
        // when Up builds the SQL.
        migrationBuilder.Sql($@"UPDATE TAB_PROFILSIGNIERUNG SET KEY = (SELECT RsaKey FROM TAB_VERSCHLUESSELUNG_RSA), 
                                                                             LASTKEYSOURCE = 'Migration', 
                                                                             LASTKEYUPDATE = '{DateTime.Now:yyyy-MM-dd HH:mm:sszzz}'  
                                        WHERE ID = '7fe9c2e2-fae1-4e0e-9d85-726fa3c5a56a' COLLATE NOCASE;");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
    }
}
