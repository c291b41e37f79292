/*
 * Reseeds the booking-action table TAB_BUCHUNGAKTIONEN as an Entity Framework Core migration for
 * ZeiterfassungscontrollerDBContext, with SQLite column types. Up deletes eighteen rows by primary
 * key and then inserts six actions (Kommen, Gehen, Pausenbeginn, Pausenende, Dienstgang Beginn,
 * Dienstgang Ende) under new IDs with the modifier "BuchungAktionSeedData". Down deletes those six
 * and re-inserts the same six actions under six of the keys Up removed, marked "Initial".
 * BuildTargetModel describes the full model once Up has run, including seed rows for three tables;
 * EF builds the migration's target model from it and uses it when turning the operations into SQL.
 * The methods keep no state; each queues MigrationBuilder operations that run in the order they
 * are added.
 */
using System;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to ZeiterfassungscontrollerDBContext, so `dotnet
    /// ef` and the runtime migrator only pick it up for that context. The Migration attribute's ID
    /// string is the key EF writes to its history table once Up succeeds and the value it sorts
    /// migrations by. Renaming it makes EF treat the migration as new and run it again on databases
    /// that already applied it.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220721075038_BugfixBuchungAktion")]
    public class BugfixBuchungAktion : Migration {
        /// <summary>
        /// Up has two phases: eighteen key-based deletes, then six inserts. None of the six new IDs
        /// matches a deleted key, so the inserts cannot hit a primary-key collision with a row this
        /// method removes. A key that no longer exists in a given database produces a DELETE that
        /// matches nothing rather than a row change. Only rows whose ID is listed are touched, so
        /// rows with any other key stay as they are.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder) {
            // The first six deletes, with lowercase keys, remove exactly the six rows that Down
            // re-inserts with the modifier "Initial". Guid parsing ignores letter case, so the
            // lowercase and uppercase literals in this method are plain Guid values and the case
            // in source has no effect on which row matches.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("529b8b39-1b3d-4da8-91d1-1829d7112d7e"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("77eb6b3d-7487-4041-b347-c3ce75fc3a76"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("78defe1d-2fcb-48d6-9e97-86a5cc141603"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8df2d94f-b7a8-4745-9904-21a0fd32c28b"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ba097493-5d56-4d56-a5a4-2325918e689f"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("bb9bf8ba-850e-4ab3-a0b0-f19f25bad75d"));

            // From here to the last delete, twelve keys are written in uppercase. Down inserts no
            // rows for any of them, so a rollback does not bring these twelve rows back.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("4442BFC4-72D7-4534-91C0-E66D5748B584"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ABA8AAE3-FEB5-40AA-B6AA-512001B9503E"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8EA7FEFC-2F78-4213-8136-EE81AE1C4B82"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("550DC598-AC9B-4A46-8A3E-C3DF1E9ACD2A"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("F6111892-08F8-4C7A-866F-B1A180FF5A38"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("A9D57972-A62F-4634-AC15-2DDB7F16BDC3"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("44858A34-4C38-4C58-97B0-89433CB656BB"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("90209B5E-167A-4F47-A677-25D9D5687AF5"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("CA45DC19-5615-4FEE-9422-9B9574129A0F"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6F9F079B-331A-4313-87EC-2968576ABDF2"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("50D74415-613C-4D7E-AF6A-0B9708F0B790"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("E9D1E419-F8E7-4931-B891-329AA816F4D8"));

            // Each InsertData lists all fourteen columns and a value array in the same order, so a
            // value's position decides its column; adding or reordering a column means changing
            // both arrays. S_COMMENT and S_MANDANTTOKEN are null in every inserted row. Kommen is
            // the only row here whose BuchungslogikStandardaktionType is set, to the string "1".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Kommen", 1, 1, 1, "1" });

            // Gehen shares Kommen's category string and sits at SortierungSpalte 2,
            // SortierungZeile 1, next to Kommen's 1,1. Its BuchungslogikStandardaktionType is
            // null, which the model allows because that property is not marked required.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Gehen", 2, 2, 1, "2" });

            // Sortierung and the column/row pair give two separate orders. Here Sortierung is 5,
            // but the cell is column 2, row 3. Across the six rows the cells (1,1), (2,1), (1,2),
            // (2,2), (2,3) and (1,3) each appear exactly once, filling a two-by-three grid.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Dienstgang Ende takes column 1 of row 3. In rows 1 and 2 the first action of each
            // pair sits in column 1, but here the Ende action takes column 1 and Dienstgang Beginn
            // column 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Pausenbeginn has Sortierung 3 and cell (1,2). Like every row inserted here, its
            // Kategorie is two tokens joined by a semicolon, the second always "WildcardCategory".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Pausenende is the last insert and completes row 2 at column 2. Its Type string "32"
            // is distinct from the other five Type values ("1", "2", "8", "4", "16"), so each
            // inserted action carries a unique Type.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("43131af0-9aca-4aa3-b189-246866905c55"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Down mirrors only the six inserts from Up: it deletes the six rows keyed by the new IDs,
        /// then re-inserts the six actions under the lowercase keys Up deleted. It does not
        /// recreate the twelve uppercase-keyed rows. EF generates SQL for these operations against
        /// the target model of the previous migration, not the one built below.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder) {
            // The deletes here run in a different order from Up's inserts. Each one targets a
            // single primary key, so the order does not change the result.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("43131af0-9aca-4aa3-b189-246866905c55"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"));

            // Apart from ID, S_LASTCHANGE and S_LASTMODIFIER ("Initial" instead of
            // "BuchungAktionSeedData"), every value in this row matches the Kommen row that Up
            // inserts, including Type "1", BuchungslogikStandardaktionType "1" and cell (1,1). The
            // other five re-inserts follow the same pattern against their counterparts in Up.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("ba097493-5d56-4d56-a5a4-2325918e689f"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("77eb6b3d-7487-4041-b347-c3ce75fc3a76"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("78defe1d-2fcb-48d6-9e97-86a5cc141603"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("529b8b39-1b3d-4da8-91d1-1829d7112d7e"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("bb9bf8ba-850e-4ab3-a0b0-f19f25bad75d"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new [] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8df2d94f-b7a8-4745-9904-21a0fd32c28b"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Describes every entity, column, key, index and seed row as the model stands after Up. It
        /// is written with entity type names as strings and anonymous seed objects, so it does not
        /// depend on the current CLR model classes. Changing these lines alters the model EF uses
        /// for this migration's SQL, not the live schema.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder) {
            // The ProductVersion annotation records the EF Core version that produced this model.
            // It has no effect on the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.25");

            // Every entity in this model maps Id to column ID and has Comment, LastChange,
            // LastModifier and MandantToken mapped to S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and
            // S_MANDANTTOKEN. All other properties use their property name as the column name. In
            // this entity ZeitVon and ZeitBis are required strings, not time types, so any format
            // rules live outside the schema.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b => {
                // ValueGeneratedOnAdd on a Guid key lets EF create the value on the client when an
                // entity is added without one. The column is TEXT because SQLite has no native
                // Guid type.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Reference strings without IsRequired, like this one, are nullable columns.
                // IsRequired on other properties makes them NOT NULL.
                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // DateTime and DateTimeOffset properties are all stored as TEXT, so comparisons in
                // the database are string comparisons on the stored format.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                // Automatikmodus keeps Type as a required string, while DBIdentmediumModel maps
                // its Type as an INTEGER, so the same property name carries different storage
                // across entities.
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // VoreinstellungAktion is an optional string with no relationship configured.
                // Nothing in this model ties it to a row in TAB_BUCHUNGAKTIONEN.
                b.Property<string>("VoreinstellungAktion")
                    .HasColumnType("TEXT");

                b.Property<string>("ZeitBis")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ZeitVon")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_AUTOMATIKMODUS");
            });

            // This is the entity whose rows Up and Down rewrite. Any column added or renamed here
            // also has to appear in the column lists of the InsertData calls above for seeding to
            // keep matching the table.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // AnzeigeName, Kategorie, Name and Type are the required strings, so every seed
                // row must supply them. All six rows in HasData below do.
                b.Property<string>("AnzeigeName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // BuchungslogikStandardaktionType is a nullable string. Seed rows that omit it get
                // null, as the null entries for Gehen and the others in Up show.
                b.Property<string>("BuchungslogikStandardaktionType")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("IconId")
                    .HasColumnType("TEXT");

                b.Property<string>("Kategorie")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The three ordering columns are non-nullable ints. A seed object that left one
                // out would get 0, not null.
                b.Property<int>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungSpalte")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungZeile")
                    .HasColumnType("INTEGER");

                // Type is a required TEXT column even though every seeded value is a numeric
                // string. Code reading it must parse it, and the database does not stop
                // non-numeric values.
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The only key is ID. The model has no unique index on Name, Type or the grid
                // cell, so duplicates in those columns would be accepted by the database.
                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGAKTIONEN");

                // HasData must list the same six rows, with the same keys and values, that Up
                // inserts. EF compares seed data by key to work out inserts, updates and deletes,
                // so a mismatch would surface as extra data operations in a later migration.
                // Properties left out of these anonymous objects, such as Comment and
                // MandantToken, are seeded as null.
                b.HasData(
                    new {
                        Id = new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"),
                        AnzeigeName = "Kommen",
                        BuchungslogikStandardaktionType = "1",
                        IconId = "action_kommen",
                        Kategorie = "KommenGehen;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Kommen",
                        Sortierung = 1,
                        SortierungSpalte = 1,
                        SortierungZeile = 1,
                        Type = "1"
                    },
                    new {
                        Id = new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"),
                        AnzeigeName = "Gehen",
                        IconId = "action_gehen",
                        Kategorie = "KommenGehen;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Gehen",
                        Sortierung = 2,
                        SortierungSpalte = 2,
                        SortierungZeile = 1,
                        Type = "2"
                    },
                    new {
                        Id = new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"),
                        AnzeigeName = "Dienstgang Beginn",
                        IconId = "action_dienstgang_beginn",
                        Kategorie = "Dienstgang;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Dienstgang Beginn",
                        Sortierung = 5,
                        SortierungSpalte = 2,
                        SortierungZeile = 3,
                        Type = "8"
                    },
                    new {
                        Id = new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"),
                        AnzeigeName = "Dienstgang Ende",
                        IconId = "action_dienstgang_ende",
                        Kategorie = "Dienstgang;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Dienstgang Ende",
                        Sortierung = 6,
                        SortierungSpalte = 1,
                        SortierungZeile = 3,
                        Type = "4"
                    },
                    new {
                        Id = new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"),
                        AnzeigeName = "Pausenbeginn",
                        IconId = "action_pause_beginn",
                        Kategorie = "Pause;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Pausenbeginn",
                        Sortierung = 3,
                        SortierungSpalte = 1,
                        SortierungZeile = 2,
                        Type = "16"
                    },
                    new {
                        Id = new Guid("43131af0-9aca-4aa3-b189-246866905c55"),
                        AnzeigeName = "Pausenende",
                        IconId = "action_pause_ende",
                        Kategorie = "Pause;WildcardCategory",
                        LastChange = new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "BuchungAktionSeedData",
                        Name = "Pausenende",
                        Sortierung = 4,
                        SortierungSpalte = 2,
                        SortierungZeile = 2,
                        Type = "32"
                    }
                );
            });

            // Lookup values point to a DBBuchungValueModel through RefIdBuchungValue, but that
            // link is a plain Guid column with no relationship or index configured here.
            // Kategorien and Key are the only required strings.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungLookupValueModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("DisplayValue")
                    .HasColumnType("TEXT");

                // GiltVonDate and GiltBisDate are nullable DateTimeOffset values, so a row can
                // leave either bound of its range open. No constraint here keeps Von at or before
                // Bis.
                b.Property<DateTimeOffset?>("GiltBisDate")
                    .HasColumnType("TEXT");

                b.Property<DateTimeOffset?>("GiltVonDate")
                    .HasColumnType("TEXT");

                b.Property<string>("Kategorien")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Key")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<Guid>("RefIdBuchungValue")
                    .HasColumnType("TEXT");

                // Sortierung is a nullable int here, unlike the non-nullable Sortierung on the
                // booking-action entity. Rows without it get null, not 0.
                b.Property<int?>("Sortierung")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
            });

            // Booking values reference a booking action by RefIdBuchungAktion, stored as TEXT with
            // no foreign key in this model. Deleting an action row, as Up does, leaves any values
            // that point at it in place. DefaultValue and Use are required, InputControl is
            // optional.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("AnzeigeName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("DefaultValue")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("InputControl")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<Guid>("RefIdBuchungAktion")
                    .HasColumnType("TEXT");

                b.Property<int?>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<string>("Use")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGVALUES");
            });

            // Follow-up actions also hang off a booking action by RefIdBuchungAktion without a
            // foreign key. Folgeaktion is required, FolgeaktionenUnerwartet is optional, and
            // LastBookingMaxAgeMinutes is a non-nullable INTEGER, so a missing value becomes 0.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("Folgeaktion")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("FolgeaktionenUnerwartet")
                    .HasColumnType("TEXT");

                b.Property<int>("LastBookingMaxAgeMinutes")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<Guid>("RefIdBuchungAktion")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
            });

            // Hardware parameters are all non-nullable ints besides the shared columns. A row can
            // therefore never leave one of them unset, only set it to a value.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBHardwareParameterModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<int>("BarcodeMode")
                    .HasColumnType("INTEGER");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<int>("DisplayBrightnessCommon")
                    .HasColumnType("INTEGER");

                b.Property<int>("DisplayBrightnessHome")
                    .HasColumnType("INTEGER");

                b.Property<int>("KeyBeep")
                    .HasColumnType("INTEGER");

                b.Property<int>("KeyRepeat")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.HasKey("Id");

                b.ToTable("TAB_HARDWAREPARAMETER");

                // Exactly one hardware-parameter row is seeded, with fixed values for all five
                // settings. Nothing in the schema stops further rows from being added.
                b.HasData(
                    new {
                        Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                        BarcodeMode = 0,
                        DisplayBrightnessCommon = 50,
                        DisplayBrightnessHome = 50,
                        KeyBeep = -1,
                        KeyRepeat = 4000,
                        LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "HardwareParameterSeedData"
                    }
                );
            });

            // Ident media carry a required Data string and an INTEGER Type, and point to an
            // employee through RefIdMitarbeiter without a configured relationship.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Beschreibung")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("Data")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<Guid>("RefIdMitarbeiter")
                    .HasColumnType("TEXT");

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // The index on RefIdMitarbeiter is not unique, so one employee can have several
                // ident media. HasName fixes the index name in the database, and a migration that
                // renames it here would drop and recreate it.
                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                b.ToTable("TAB_IDENTMEDIUM");
            });

            // Last events hold one row per identity token and token type, enforced by the unique
            // index below, along with the last booking's type, action name and Zeitstempel.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<int>("BuchungTyp")
                    .HasColumnType("INTEGER");

                b.Property<string>("BuchungaktionName")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // The column type includes SQLite's COLLATE NOCASE, so comparisons and the unique
                // index on this column ignore ASCII letter case. For example, "ab12" and "AB12"
                // with the same IdentityTokenType count as duplicates. Letters outside ASCII are
                // still compared case-sensitively.
                b.Property<string>("IdentityToken")
                    .IsRequired()
                    .HasColumnType("TEXT COLLATE NOCASE");

                b.Property<int>("IdentityTokenType")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<DateTimeOffset>("Zeitstempel")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // The composite unique index allows the same token under different token types but
                // rejects a second row with the same pair. An insert that repeats a pair fails, so
                // writers have to update the existing row.
                b.HasIndex("IdentityToken", "IdentityTokenType")
                    .IsUnique()
                    .HasName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                b.ToTable("TAB_LASTEVENTS");
            });

            // Messages belong to an employee through RefIdMitarbeiter, indexed but not unique, so
            // an employee can have many. Message and Type are required.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // SQLite has no boolean type, so IsPermanent is stored as an INTEGER.
                b.Property<bool>("IsPermanent")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Message")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<Guid>("RefIdMitarbeiter")
                    .HasColumnType("TEXT");

                // Sended is a non-nullable DateTime, so every stored message carries a send time,
                // and an unset one is stored as DateTime's default.
                b.Property<DateTime>("Sended")
                    .HasColumnType("TEXT");

                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                b.ToTable("TAB_MESSAGES");
            });

            // Every employee string is optional, including Personalnummer and PersonToken, so the
            // schema accepts employees with none of these set. IsActive is a non-nullable INTEGER
            // flag.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Anrede")
                    .HasColumnType("TEXT");

                b.Property<string>("Anzeigename")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<bool>("IsActive")
                    .HasColumnType("INTEGER");

                b.Property<string>("Kategorie")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Nachname")
                    .HasColumnType("TEXT");

                b.Property<string>("PersonToken")
                    .HasColumnType("TEXT");

                b.Property<string>("Personalnummer")
                    .HasColumnType("TEXT");

                b.Property<string>("Titel")
                    .HasColumnType("TEXT");

                b.Property<string>("Vorname")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_MITARBEITER");
            });

            // The UI style parameters pair each color with a *Default column of the same value
            // type. Both are required TEXT, so each row has to supply a current and a default
            // value for all seven colors.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b => {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("ActiveColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ActiveColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ClockLargeColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ClockLargeColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // DeviceIdentityScope is required and, through the unique index below, identifies
                // at most one style row per scope.
                b.Property<string>("DeviceIdentityScope")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("DisplayBackgroundColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("DisplayBackgroundColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("ListButtonFillColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ListButtonFillColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ListButtonTextColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ListButtonTextColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("TextColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("TextColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("TextStatusColor")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("TextStatusColorDefault")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // Because the index is unique, a second row for an existing scope is rejected.
                // Callers looking up a style by scope get at most one match.
                b.HasIndex("DeviceIdentityScope")
                    .IsUnique()
                    .HasName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                b.ToTable("TAB_USERINTERFACEPARAMETER");

                // Two style rows are seeded, one for the scope "ZTKaro" and one for "ZTKaroTouch".
                // In each row every color starts equal to its *Default twin, and the two rows
                // differ only in the values for the large clock, list button text, text and status
                // text.
                b.HasData(
                    new {
                        Id = new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                        ActiveColor = "#2196F3",
                        ActiveColorDefault = "#2196F3",
                        ClockLargeColor = "#BABDBD",
                        ClockLargeColorDefault = "#BABDBD",
                        DeviceIdentityScope = "ZTKaro",
                        DisplayBackgroundColor = "#000000",
                        DisplayBackgroundColorDefault = "#000000",
                        LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "UserInterfaceStyleParameterSeedData",
                        ListButtonFillColor = "#464545",
                        ListButtonFillColorDefault = "#464545",
                        ListButtonTextColor = "#2196F3",
                        ListButtonTextColorDefault = "#2196F3",
                        TextColor = "#BABDBD",
                        TextColorDefault = "#BABDBD",
                        TextStatusColor = "#BABDBD",
                        TextStatusColorDefault = "#BABDBD"
                    },
                    new {
                        Id = new Guid("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),
                        ActiveColor = "#2196F3",
                        ActiveColorDefault = "#2196F3",
                        ClockLargeColor = "#FAFAFA",
                        ClockLargeColorDefault = "#FAFAFA",
                        DeviceIdentityScope = "ZTKaroTouch",
                        DisplayBackgroundColor = "#000000",
                        DisplayBackgroundColorDefault = "#000000",
                        LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "UserInterfaceStyleParameterSeedData",
                        ListButtonFillColor = "#464545",
                        ListButtonFillColorDefault = "#464545",
                        ListButtonTextColor = "#FAFAFA",
                        ListButtonTextColorDefault = "#FAFAFA",
                        TextColor = "#FAFAFA",
                        TextColorDefault = "#FAFAFA",
                        TextStatusColor = "#BBBABABA",
                        TextStatusColorDefault = "#BBBABABA"
                    }
                );
            });
#pragma warning restore 612, 618
        }
    }
}
