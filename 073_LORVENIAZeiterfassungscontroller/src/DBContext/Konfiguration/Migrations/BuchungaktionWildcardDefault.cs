/*
 * Replaces the six seeded booking actions in TAB_BUCHUNGAKTIONEN with copies under new primary
 * keys, and gives the Kommen row the value "Start" in BuchungslogikStandardaktionType; every other
 * column keeps its old value. Up deletes the six rows by their old IDs and inserts the new ones.
 * Down deletes the new IDs and reinserts the old rows with Kommen's
 * BuchungslogikStandardaktionType set back to null, so each method undoes the other.
 * BuildTargetModel describes the whole schema once this migration has run, including the new seed
 * rows, and EF Core compares later model changes against it. No table, column or index is created,
 * dropped or altered here.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Binds the migration to ZeiterfassungscontrollerDBContext. The string in the Migration
    /// attribute is the identifier EF Core sorts migrations by and records in its history table
    /// after Up has run, so changing it makes an applied database report this migration as pending.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220217133815_BuchungaktionWildcardDefault")]
    public class BuchungaktionWildcardDefault : Migration
    {
        /// <summary>
        /// Runs when migrating forward. A primary key value cannot be changed through an update, so
        /// each of the six actions is removed and then added again under a new ID. There are six
        /// deletes and six inserts, which leaves the table with the same six actions. If a row with
        /// one of the new IDs already exists, its insert fails on the primary key.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Old key of the Pausenbeginn row; Down reinserts the row under this ID.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("1706f74c-65cf-4a8c-9c60-d49d87cfc121"));

            // Old key of the Kommen row, the one whose BuchungslogikStandardaktionType was null
            // before this migration.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("305ec2ed-5b5c-4866-9bfc-9fd6d6f8aa50"));

            // Old key of the Dienstgang Ende row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("79d5a768-70db-4ba1-895e-1de843c7fa4c"));

            // Old key of the Gehen row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8384feaa-f442-4f2a-8e86-263c2dd30aba"));

            // Old key of the Pausenende row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("af33950e-e52f-439b-8e6c-e60f4e3994c2"));

            // Old key of the Dienstgang Beginn row.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("db157b77-128a-41c5-b0f1-799073079403"));

            // This is the only row whose content changes: BuchungslogikStandardaktionType goes
            // from null to "Start", and every other value matches the Kommen row deleted above.
            // The values array lines up one-to-one with the columns array, so here S_COMMENT and
            // S_MANDANTTOKEN are written as null and S_LASTMODIFIER as "Initial".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("c93dcde2-47d0-4aff-b220-ba1c9ec3866a"), "Kommen", "Start", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Has the same values as the deleted Gehen row, and BuchungslogikStandardaktionType
            // stays null. With SortierungZeile 1 and SortierungSpalte 2 it shares row 1 with
            // Kommen, which takes column 1.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("6937156a-b565-4053-99bc-31d0bcf3fae1"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Dienstgang Beginn has Sortierung 5 but sits in column 2 of row 3, while Dienstgang
            // Ende has Sortierung 6 and sits in column 1. Ordering by Sortierung gives Beginn
            // before Ende; ordering by row and then column gives Ende before Beginn.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("d66c7825-a715-4595-ab51-56a4f69356be"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Among the six rows, each pair of SortierungZeile and SortierungSpalte occurs once:
            // rows 1, 2 and 3 each hold one action in column 1 and one in column 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("5909824e-7445-4f11-8ae2-aef9fcaa4c39"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Kategorie holds two tokens separated by a semicolon: the action's group name
            // followed by WildcardCategory. Every seeded row here follows that form.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("0647f114-14f1-41bc-9135-9ff83fabb926"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Type is stored as a string. Across the six rows the values are "1", "2", "4", "8",
            // "16" and "32", and each value occurs once.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("2d1d56ec-579f-47e9-85bf-61c266cf9c91"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Runs when migrating back. It removes the six rows carrying the new IDs, then restores
        /// the six old IDs with their earlier values. Running Up and then Down therefore leaves
        /// TAB_BUCHUNGAKTIONEN as it was before Up, including Kommen's null
        /// BuchungslogikStandardaktionType.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the Pausenbeginn row that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("0647f114-14f1-41bc-9135-9ff83fabb926"));

            // Removes the Pausenende row that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("2d1d56ec-579f-47e9-85bf-61c266cf9c91"));

            // Removes the Dienstgang Ende row that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("5909824e-7445-4f11-8ae2-aef9fcaa4c39"));

            // Removes the Gehen row that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6937156a-b565-4053-99bc-31d0bcf3fae1"));

            // Removes the Kommen row that Up inserted, the only one carrying "Start".
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("c93dcde2-47d0-4aff-b220-ba1c9ec3866a"));

            // Removes the Dienstgang Beginn row that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("d66c7825-a715-4595-ab51-56a4f69356be"));

            // Restores Kommen under its old ID with BuchungslogikStandardaktionType null. That
            // column is the only value that differs from the row Up inserts.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("305ec2ed-5b5c-4866-9bfc-9fd6d6f8aa50"), "Kommen", null, null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // The remaining restores carry the same column values as their counterparts in Up;
            // only the ID differs. Each ID matches one that Up deleted.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8384feaa-f442-4f2a-8e86-263c2dd30aba"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("db157b77-128a-41c5-b0f1-799073079403"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("79d5a768-70db-4ba1-895e-1de843c7fa4c"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("1706f74c-65cf-4a8c-9c60-d49d87cfc121"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("af33950e-e52f-439b-8e6c-e60f4e3994c2"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Builds the model snapshot as it stands after this migration. EF Core reads this
        /// snapshot, not the database, to work out what the next migration must change. The seed
        /// rows in HasData must therefore match what Up inserted; otherwise the next generated
        /// migration would delete and reinsert them.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records which EF Core release produced this snapshot;
            // it has no effect on the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // All nine entities in this snapshot share a Guid key stored in column ID and the four
            // columns S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN; only the
            // remaining columns differ between tables.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF Core create the value on the
                    // client when an entity is added with an empty Guid. The key is stored as
                    // TEXT.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // LastChange is a non-nullable DateTime stored as TEXT, so every row carries a
                    // value even when the caller never sets one.
                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // IsRequired makes Type, ZeitBis and ZeitVon NOT NULL columns. String
                    // properties without it, such as VoreinstellungAktion, accept null.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    // ZeitBis and ZeitVon are plain strings stored as TEXT, so the column itself
                    // enforces no time format and does no time comparison.
                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id alone forms the primary key.
                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // Target shape of TAB_BUCHUNGAKTIONEN, the table that Up and Down edit.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // AnzeigeName, Kategorie, Name and Type are required, so every seed row
                    // supplies them. In the seed data, AnzeigeName and Name hold identical text.
                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // BuchungslogikStandardaktionType is an optional string. Among the seed rows,
                    // only Kommen sets it.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // IconId is optional. Each seed row uses its own value beginning with action_.
                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Kategorie")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The three sort fields are non-nullable ints stored as INTEGER. No unique
                    // constraint is declared on them, so the distinct values in the seed are kept
                    // by the data alone.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is a required string here, unlike the int Type of TAB_IDENTMEDIUM.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // The seed data is given as anonymous objects whose property names match the
                    // entity's properties. Properties left out are null: Comment and MandantToken
                    // on every row, and BuchungslogikStandardaktionType on all rows except Kommen.
                    // These IDs and values are the ones Up inserts.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c93dcde2-47d0-4aff-b220-ba1c9ec3866a"),
                            AnzeigeName = "Kommen",
                            BuchungslogikStandardaktionType = "Start",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("6937156a-b565-4053-99bc-31d0bcf3fae1"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("d66c7825-a715-4595-ab51-56a4f69356be"),
                            AnzeigeName = "Dienstgang Beginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Beginn",
                            Sortierung = 5,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new Guid("5909824e-7445-4f11-8ae2-aef9fcaa4c39"),
                            AnzeigeName = "Dienstgang Ende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Ende",
                            Sortierung = 6,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("0647f114-14f1-41bc-9135-9ff83fabb926"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("2d1d56ec-579f-47e9-85bf-61c266cf9c91"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        });
                });

            // Target shape of TAB_BUCHUNGLOOKUPVALUES. RefIdBuchungValue is a plain Guid column
            // with no relationship configured, so this model places no foreign-key constraint on
            // it.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungLookupValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("DisplayValue")
                        .HasColumnType("TEXT");

                    // GiltVonDate and GiltBisDate are nullable DateTimeOffset values stored as
                    // TEXT, so either bound can be absent.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    // Kategorien and Key are required. DisplayValue is optional.
                    b.Property<string>("Kategorien")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    // Sortierung is a nullable int here, unlike the non-nullable sort fields of
                    // TAB_BUCHUNGAKTIONEN.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // Target shape of TAB_BUCHUNGVALUES. RefIdBuchungAktion holds an action ID as a plain
            // Guid, and no relationship or index is configured for it.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // DefaultValue, Name, AnzeigeName and Use are required strings, while
                    // InputControl is optional.
                    b.Property<string>("DefaultValue")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InputControl")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    // Sortierung is optional, so rows can leave their position unset.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Target shape of TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN. Like the previous table, it refers
            // to an action only through the plain Guid column RefIdBuchungAktion.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Folgeaktion is required, while FolgeaktionenUnerwartet may be null.
                    b.Property<string>("Folgeaktion")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("FolgeaktionenUnerwartet")
                        .HasColumnType("TEXT");

                    // LastBookingMaxAgeMinutes is a non-nullable int stored as INTEGER, so every
                    // row holds a number.
                    b.Property<int>("LastBookingMaxAgeMinutes")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

            // Target shape of TAB_IDENTMEDIUM. Data is required, while Beschreibung is optional.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // Type is an int stored as INTEGER here, whereas most other tables in this
                    // model use a string Type.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index on RefIdMitarbeiter is not unique, so one Mitarbeiter ID can
                    // appear on many rows. The index name is set explicitly rather than left to EF
                    // Core's default naming.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Target shape of TAB_LASTEVENTS.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // BuchungTyp is a non-nullable int, while BuchungaktionName is an optional
                    // string.
                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("BuchungaktionName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // Zeitstempel is a non-nullable DateTimeOffset stored as TEXT.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // IsUnique allows at most one row per RefIdMitarbeiter. A second insert for an
                    // ID that already has a row is rejected, so an existing row has to be updated
                    // instead.
                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Target shape of TAB_MESSAGES.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // IsPermanent is a bool stored as INTEGER.
                    b.Property<bool>("IsPermanent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // Sended is a non-nullable DateTime, while Message and Type are required
                    // strings.
                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // This index on RefIdMitarbeiter is not unique, so many messages can share one
                    // Mitarbeiter ID.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Target shape of TAB_MITARBEITER. Every string column here is optional. Only the key,
            // IsActive and LastChange are non-nullable, the latter two because of their value
            // types.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anrede")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anzeigename")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // IsActive is a bool stored as INTEGER.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Kategorie")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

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

                    // No index is declared on this table besides the primary key, so the model
                    // does not keep Personalnummer or PersonToken unique.
                    b.ToTable("TAB_MITARBEITER");
                });
#pragma warning restore 612, 618
        }
    }
}
