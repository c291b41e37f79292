using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class EmaPassivProgrammierstatzion : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.InsertData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangDefinition", "RefIdParameterDefinition" },
                values: new object[] { new Guid("e0400000-0000-0000-bbbb-000000000003"), null, new DateTime(2021, 9, 3, 0, 0, 0, 0, DateTimeKind.Unspecified), "EingangParameterDefinitionSeedData", null, new Guid("e0300000-0000-0000-4000-000000000000"), new Guid("00000000-0004-0000-bbbb-000000000000") });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData(
                table: "TAB_EINGANGPARAMETERDEFINITION",
                keyColumn: "ID",
                keyValue: new Guid("e0400000-0000-0000-bbbb-000000000003"));
        }
    }
}
