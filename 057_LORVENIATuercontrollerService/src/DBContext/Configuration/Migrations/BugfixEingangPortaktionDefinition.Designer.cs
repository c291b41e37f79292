#pragma warning disable 1591

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class BugfixEingangPortaktionDefinition : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // S_COMMENT changes
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0600000-0206-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0100000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq)");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0300000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq)");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0600000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq)");

            // PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION changes

            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[]
                {
                    Guid.Parse("e0100000-0206-0008-8000-000000000000"),
                    "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    new DateTime(2020, 2, 17, 0, 0, 0,DateTimeKind.Unspecified),
                    "PortaktionsetPortaktionDefinitionSeedData",
                    null,
                    Guid.Parse("e0100000-0206-0000-6000-000000000000"),
                    Guid.Parse("e0100000-ffff-0008-7000-000000000000")});

            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[]
                {
                    Guid.Parse("e0300000-0206-0008-8000-000000000000"),
                    "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    new DateTime(2020, 2, 17, 0, 0, 0,DateTimeKind.Unspecified),
                    "PortaktionsetPortaktionDefinitionSeedData",
                    null,
                    Guid.Parse("e0300000-0206-0000-6000-000000000000"),
                    Guid.Parse("e0300000-ffff-0008-7000-000000000000")});


            migrationBuilder.InsertData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: new[] { "ID", "S_COMMENT", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition" },
                values: new object[]
                {
                    Guid.Parse("e0600000-0206-0008-8000-000000000000"),
                    "Transponder-Schreiben erfolgreich signalisieren (Zeitdauer)",
                    new DateTime(2021, 2, 4, 0, 0, 0,DateTimeKind.Unspecified),
                    "PortaktionsetPortaktionDefinitionSeedData",
                    null,

                    Guid.Parse("e0600000-0206-0000-6000-000000000000"),
                    Guid.Parse("e0600000-ffff-0008-7000-000000000000")});

        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION changes
            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0100000-0206-0008-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0300000-0206-0008-8000-000000000000"));

            migrationBuilder.DeleteData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0600000-0206-0008-8000-000000000000"));

            // S_COMMENT changes
            migrationBuilder.UpdateData(
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0600000-0206-0000-6000-000000000000"),
                column: "S_COMMENT",
                value: "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq)");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0100000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0300000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x");

            migrationBuilder.UpdateData(
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                keyColumn: "ID",
                keyValue: Guid.Parse("e0600000-0205-0008-8000-000000000000"),
                column: "S_COMMENT",
                value: "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x");
        }
    }
}
