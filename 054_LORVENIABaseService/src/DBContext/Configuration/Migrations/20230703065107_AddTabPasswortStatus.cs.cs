using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20230703065107_AddTabPasswortStatus")]
    public partial class AddTabPasswortStatus : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new column is nullable, so rows already in these tables take NULL and SQLite can
            // add it without a default value. The same holds for the five columns that follow.
            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabAdminMain",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabDefaultparameterAll",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabHardwareMain",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabRessourcenangabeAll",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabRootMain",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PasswortStatusId",
                table: "TabSystempartitionAll",
                type: "TEXT",
                nullable: true);

            // Id is TEXT so that it matches the type of the PasswortStatusId columns added above.
            // This lets those columns hold an Id from this table.
            migrationBuilder.CreateTable(
                name: "TabPasswortStatus",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    LastModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Value = table.Column<int>(type: "INTEGER", nullable: false),
                    Text = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the primary key, so inserting a second status with an Id that already
                    // exists fails.
                    table.PrimaryKey("PK_TabPasswortStatus", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored PasswortStatusId value in these six tables. The
            // EF Core SQLite provider may rebuild each table to drop a column.
            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabAdminMain");

            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabDefaultparameterAll");

            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabHardwareMain");

            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabRessourcenangabeAll");

            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabRootMain");

            migrationBuilder.DropColumn(
                name: "PasswortStatusId",
                table: "TabSystempartitionAll");

            // The lookup table is dropped last, which reverses the order used in Up.
            migrationBuilder.DropTable(
                name: "TabPasswortStatus");
        }
    }
}
