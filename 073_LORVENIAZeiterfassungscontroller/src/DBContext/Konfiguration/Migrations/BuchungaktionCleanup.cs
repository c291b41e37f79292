/*
 * Removes eight fixed booking-action rows from TAB_BUCHUNGAKTIONEN by their ID and records the
 * entity model the context expects once that removal is applied. EF Core runs Up when migrating
 * forward and Down when rolling back. Down re-inserts the same eight IDs with every column value,
 * so the two stay exact inverses only while both lists name the same Guids. Up and Down touch only
 * data and change no table, column or index. BuildTargetModel is not executed as SQL: it describes
 * every entity, column name, column type, key, index and the TAB_BUCHUNGAKTIONEN seed rows as they
 * stand after this migration.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to ZeiterfassungscontrollerDBContext. The
    /// Migration attribute gives the ID that EF Core writes to its migrations history once Up
    /// succeeds and by which it orders migrations. Changing that ID makes an already migrated
    /// database see this as a new, unapplied migration.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20220217132509_BuchungaktionCleanup")]
    public class BuchungaktionCleanup : Migration
    {
        /// <summary>
        /// Each DeleteData removes the one row whose ID column equals the given Guid. Guid parsing
        /// ignores letter case, so these uppercase literals are the same keys that Down inserts.
        /// The target model below declares no relationship between tables, so the order of these
        /// deletes does not matter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This is the row that Down restores as Kommen. Each DeleteData here has exactly one
            // InsertData in Down with the same Guid.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("FAC29C6D-6FCA-4A41-B66B-E2B4FD6B216A"));

            // This is the row that Down restores as Gehen, the partner of Kommen in
            // SortierungZeile 1.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("CBC3B259-E13D-428C-B5B9-75745EAFDBFC"));

            // This and the next deletion remove the Pausenbeginn and Pausenende rows of category
            // Pause.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("95D85945-7B19-4ACB-93D4-73661ECBC5AE"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("F3D173E6-DDE1-40A2-8F5D-24714696C924"));

            // This and the next deletion remove the two Dienstgang rows, Dienstgang Beginn and
            // Dienstgang Ende.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("F950F8BA-5E77-4BD1-82B9-F516BEF54A9E"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("99DCC4BB-EF56-4665-9248-7B81CE4B70F7"));

            // This and the next deletion remove F1 and F2, the only rows of category Bereitschaft.
            // The target model seed data has no counterpart for them.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("D97CF855-8B3E-420F-9358-A856BE679684"));

            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7D930E7F-794E-4F80-84AD-C4C411F87137"));
        }

        /// <summary>
        /// Rolls Up back by re-inserting the eight deleted rows with full column values, so a
        /// database migrated down ends with the data it had before Up. The inserts come in a
        /// different order from the deletes, which does no harm because no row refers to another.
        /// If a row with one of these IDs already exists, the insert collides with the primary key
        /// on ID and the rollback stops there.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The values array must follow the order of the columns array, which lists all
            // fourteen columns of the entity. For Kommen, positions three and four
            // (BuchungslogikStandardaktionType, S_COMMENT) and position nine (S_MANDANTTOKEN) are
            // null. Kategorie holds the single entry KommenGehen, without the ;WildcardCategory
            // suffix that the seed data in the target model carries.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("FAC29C6D-6FCA-4A41-B66B-E2B4FD6B216A"), "Kommen", null, null, "action_kommen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Gehen pairs with Kommen: SortierungZeile 1 for both, SortierungSpalte 2 against 1,
            // and Sortierung 2 against 1. Sortierung and SortierungSpalte agree within this
            // SortierungZeile.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("CBC3B259-E13D-428C-B5B9-75745EAFDBFC"), "Gehen", null, null, "action_gehen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Dienstgang Beginn has Sortierung 5 but SortierungSpalte 2, while Dienstgang Ende has
            // Sortierung 6 and SortierungSpalte 1. Within SortierungZeile 3, ordering by
            // Sortierung therefore gives Beginn then Ende, and ordering by SortierungSpalte gives
            // Ende then Beginn.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("F950F8BA-5E77-4BD1-82B9-F516BEF54A9E"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Type "4" is smaller than Dienstgang Beginn's "8", though this row sorts after it by
            // Sortierung. The Type column does not follow the Sortierung order.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("99DCC4BB-EF56-4665-9248-7B81CE4B70F7"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Pausenbeginn is inserted after the Dienstgang rows yet has Sortierung 3, so
            // insertion order plays no part in any ordering. Type is text even though it holds
            // numerals. Under ordinal string comparison "16" sorts before "2", so numeric order
            // needs a parse.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("95D85945-7B19-4ACB-93D4-73661ECBC5AE"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Pausenende completes SortierungZeile 2 at SortierungSpalte 2, mirroring the
            // Pausenbeginn row before it.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("F3D173E6-DDE1-40A2-8F5D-24714696C924"), "Pausenende", null, null, "action_pause_ende", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            // F1 and F2 share category Bereitschaft and occupy SortierungZeile 4. Their IconId
            // values action_beginn and action_ende differ from the Name and AnzeigeName they
            // carry.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("D97CF855-8B3E-420F-9358-A856BE679684"), "F1", null, null, "action_beginn", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F1", 7, 1, 4, "64" });

            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7D930E7F-794E-4F80-84AD-C4C411F87137"), "F2", null, null, "action_ende", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F2", 8, 2, 4, "128" });
        }

        /// <summary>
        /// Describes the model state after this migration, entity by entity. Each entity maps Id to
        /// column ID, and Comment, LastChange, LastModifier and MandantToken to the S_-prefixed
        /// columns. Every other property keeps its own name as the column name. Guids, dates and
        /// date offsets are stored in TEXT columns, while ints and bools are stored in INTEGER
        /// columns.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records which EF Core version produced this model; it
            // changes no column or table.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // In this model ZeitVon and ZeitBis are required strings rather than dates. Any range
            // check on them compares text unless the reading code parses it. VoreinstellungAktion
            // is the only one of the entity's own fields that may be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF Core supply a new Guid when an
                    // entity is added with an empty Id. A caller that sets the Id keeps its own
                    // value.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // LastChange is a non-nullable DateTime, so every row must carry a value even
                    // though the column is TEXT.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // IsRequired makes the column NOT NULL. String properties without it, such as
                    // Comment or LastModifier, accept null.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id alone forms the primary key; no other uniqueness is declared for this
                    // table.
                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // AnzeigeName, Kategorie, Name and Type are the required strings of a booking action.
            // The three Sortierung ints are non-nullable, so every row needs all of them.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // BuchungslogikStandardaktionType is an optional string. Down inserts null
                    // here for every restored row, and no seed row sets it.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    // Kategorie is a single TEXT column. The seed rows pack two
                    // semicolon-separated entries into it, for example Pause;WildcardCategory, so
                    // the column holds them as one string.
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

                    // Sortierung gives a single running order, while SortierungSpalte and
                    // SortierungZeile place an action in a grid. In the seed rows SortierungSpalte
                    // alternates between 1 and 2, and SortierungZeile rises from 1 to 3 with two
                    // rows each.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is a required string, and its values in the seed rows are numerals, so
                    // comparisons on it are textual.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // Seeds six rows, whose IDs differ from the eight that Up deletes; Up inserts
                    // none of them. They repeat the names, icons, Sortierung values and Type
                    // values of the deleted Kommen, Gehen, Pause and Dienstgang rows, with
                    // ;WildcardCategory added to Kategorie, and include nothing for F1 or F2.
                    // Properties not named, such as Comment, MandantToken and
                    // BuchungslogikStandardaktionType, are null. HasData needs the key on every
                    // row.
                    b.HasData(
                        new
                        {
                            Id = new Guid("305ec2ed-5b5c-4866-9bfc-9fd6d6f8aa50"),
                            AnzeigeName = "Kommen",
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
                            Id = new Guid("8384feaa-f442-4f2a-8e86-263c2dd30aba"),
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
                            Id = new Guid("db157b77-128a-41c5-b0f1-799073079403"),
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
                            Id = new Guid("79d5a768-70db-4ba1-895e-1de843c7fa4c"),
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
                            Id = new Guid("1706f74c-65cf-4a8c-9c60-d49d87cfc121"),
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
                            Id = new Guid("af33950e-e52f-439b-8e6c-e60f4e3994c2"),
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

            // Kategorien and Key are the only required strings of this entity. GiltVonDate and
            // GiltBisDate are nullable DateTimeOffset values, so a row may have no start, no end,
            // or neither. Sortierung is a nullable int here, unlike the booking action's.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungLookupValueModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DisplayValue")
                        .HasColumnType("TEXT");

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

                    // RefIdBuchungValue is a plain Guid column. This model declares no foreign key
                    // or index for it, so the schema does not make it match an existing
                    // TAB_BUCHUNGVALUES row.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // AnzeigeName, DefaultValue, Name and Use are required strings of a booking value,
            // while InputControl and Sortierung may be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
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

                    // RefIdBuchungAktion is a plain Guid column without a relationship or index in
                    // this model. Deleting booking actions, as Up does, leaves any rows that point
                    // at them in place.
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

            // Folgeaktion is required and FolgeaktionenUnerwartet is optional. Both are single
            // TEXT columns, so any list they carry is stored as one string.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b =>
                {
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

                    // LastBookingMaxAgeMinutes is a non-nullable int, so every row must hold a
                    // number even when no limit is meant.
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

                    // RefIdBuchungAktion here is also a plain Guid column with no declared foreign
                    // key or index.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

            // Data is the only required string. Type is an int stored as INTEGER, unlike the
            // string Type columns of other entities.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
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

                    // The index on RefIdMitarbeiter is not unique, so one RefIdMitarbeiter value
                    // may own several rows here.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // BuchungTyp is an int and BuchungaktionName an optional string. Zeitstempel is a
            // non-nullable DateTimeOffset stored as TEXT, so it keeps its offset with the time.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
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

                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // IsUnique allows at most one row per RefIdMitarbeiter. Inserting a second row
                    // for the same value fails at the database, so writers must update the
                    // existing row instead.
                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Message and Type are the required strings. IsPermanent is a bool stored as INTEGER,
            // and Sended is a non-nullable DateTime.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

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

                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The index on RefIdMitarbeiter is not unique, so any number of messages may
                    // share one RefIdMitarbeiter.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Apart from the key and audit columns, only IsActive must hold a value. Every name
            // field, Personalnummer, PersonToken and Kategorie may be null.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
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

                    // Personalnummer carries no index or unique constraint in this model, so the
                    // schema lets two rows share a value.
                    b.Property<string>("Personalnummer")
                        .HasColumnType("TEXT");

                    b.Property<string>("Titel")
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    // Id alone is the key, and this model declares no index on any other
                    // TAB_MITARBEITER column.
                    b.HasKey("Id");

                    b.ToTable("TAB_MITARBEITER");
                });
        }
    }
}
