/*
 * Creates the TAB_EINSTELLUNG table, seeds it with two settings rows and then adds a unique index
 * over Name and S_MANDANTTOKEN. Down reverses this by dropping the table. The seed rows carry the
 * same IDs and values as the HasData entries in the model snapshot for DBEinstellungModel.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations {

    public partial class Add_TAB_EINSTELLUNGEN_BASE : Migration {

        /// <summary>
        /// The steps run in order: create the table, insert the seed rows, then build the unique
        /// index. The two seeded rows have different Name values, so they cannot collide when the
        /// index is built afterwards.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder) {

            migrationBuilder.CreateTable(
                    name: "TAB_EINSTELLUNG",
                    columns: table => new {
                        ID = table.Column<Guid>(nullable: false),
                        S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                        S_LASTMODIFIER = table.Column<string>(nullable: false),
                        S_COMMENT = table.Column<string>(nullable: true),
                        S_MANDANTTOKEN = table.Column<string>(nullable: true),
                        Name = table.Column<string>(nullable: false),
                        IsRequired = table.Column<bool>(nullable: false),
                        Wert = table.Column<string>(nullable: true),
                        IsEnabled = table.Column<bool>(nullable: false),
                        DefaultWert = table.Column<string>(nullable: true),
                        DefaultIsEnabled = table.Column<bool>(nullable: false)
                    },
                    constraints: table => {
                        // ID is the only key column. Rows are told apart by their Guid, while Name
                        // may repeat across different S_MANDANTTOKEN values.
                        table.PrimaryKey("PK_TAB_EINSTELLUNG", x => x.ID);
                    });

            // First seed row: SyncProfileIntervalSec with Wert and DefaultWert both "3600", stored
            // as text. It is required and enabled, and S_COMMENT and S_MANDANTTOKEN are null.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] {
                    "ID",
                    "S_COMMENT",
                    "DefaultIsEnabled",
                    "DefaultWert",
                    "IsEnabled",
                    "IsRequired",
                    "S_LASTCHANGE",
                    "S_LASTMODIFIER",
                    "S_MANDANTTOKEN",
                    "Name",
                    "Wert"
                },
                values: new object[] {
                    new Guid("32b48aba-89b9-405d-8835-7e7dd62198a4"),
                    null,
                    true,
                    "3600",
                    true,
                    true,
                    new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    "EinstellungSeedData",
                    null,
                    "SyncProfileIntervalSec",
                    "3600"
                });

            // Second seed row: SyncEventsIntervalSec with Wert and DefaultWert both "10". It has
            // the same flags and null comment and mandant token as the first row.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] {
                    "ID",
                    "S_COMMENT",
                    "DefaultIsEnabled",
                    "DefaultWert",
                    "IsEnabled",
                    "IsRequired",
                    "S_LASTCHANGE",
                    "S_LASTMODIFIER",
                    "S_MANDANTTOKEN",
                    "Name",
                    "Wert"
                },
                values: new object[] {
                    new Guid("1036c15d-a290-442b-93c3-8c394ce453e6"),
                    null,
                    true,
                    "10",
                    true,
                    true,
                    new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    "EinstellungSeedData",
                    null,
                    "SyncEventsIntervalSec",
                    "10"
                });

            // An insert that repeats an existing pair of Name and S_MANDANTTOKEN is rejected by
            // this index.
            migrationBuilder.CreateIndex(
                   name: "UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN",
                   table: "TAB_EINSTELLUNG",
                   columns: new[] { "Name", "S_MANDANTTOKEN" },
                   unique: true);
        }

        /// <summary>
        /// Dropping the table also removes its seed rows and the unique index, so no separate
        /// DropIndex or DeleteData step is needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder) {
            migrationBuilder.DropTable(
               name: "TAB_EINSTELLUNG");
        }
    }
}
