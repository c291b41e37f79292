/*
 * Removes six fixed rows from the TAB_BUCHUNGAKTIONEN table of the SQLite configuration database,
 * and records the model the context has once that is done. Up deletes each row by its ID. Down
 * inserts the same six rows again with every column value written out, so a rollback restores them
 * exactly as listed here, not as they may have been edited since they were seeded.
 * BuildTargetModel gives EF Core the full model as it stands after this step: every entity,
 * column, index and the seed rows that remain, which no longer include any booking action rows.
 */
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20221005061454_RemoveBuchungAktionSeedData")]
    public partial class RemoveBuchungAktionSeedData : Migration
    {
        /// <summary>
        /// Deletes the six rows one at a time by primary key and changes no column, table or index.
        /// No entity in the model declares a relationship, so RefIdBuchungAktion values in
        /// TAB_BUCHUNGVALUES and TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN that hold one of these IDs are
        /// neither deleted nor checked here; they keep pointing at an ID that no longer has a row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Matches the ID column against this Guid; Down puts this row back as Pausenbeginn,
            // the third entry in Sortierung order.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"));

            // Pairs with the Pausenende insert in Down (Sortierung 4), the second half of the
            // pause pair.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("43131af0-9aca-4aa3-b189-246866905c55"));

            // Pairs with the Dienstgang Ende insert in Down (Sortierung 6), the last entry in the
            // overall order.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"));

            // Pairs with the Kommen insert in Down (Sortierung 1). It is the only one of the six
            // rows that carries a BuchungslogikStandardaktionType value.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"));

            // Pairs with the Dienstgang Beginn insert in Down (Sortierung 5).
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"));

            // Pairs with the Gehen insert in Down (Sortierung 2), the partner of Kommen in the
            // same category.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"));
        }

        /// <summary>
        /// Re-creates the six rows with the IDs that Up removed, so each delete has a matching
        /// insert. The inserts run in a different order from the deletes; with no foreign keys in
        /// the model, order does not matter. If a row with one of these IDs exists again before
        /// Down runs, that insert fails on the primary key. Every row gets null for S_COMMENT and
        /// S_MANDANTTOKEN and the same S_LASTMODIFIER text.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Every required string column of the entity (AnzeigeName, Kategorie, Name, Type) gets
            // a non-null value, so the NOT NULL constraints hold. Kategorie packs two names into
            // one string, split by a semicolon. This row sits at column 1, row 1 of the layout
            // given by SortierungSpalte and SortierungZeile.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("63ab4248-e552-419c-b5ea-d9b7d52aa386"), "Kommen", "1", null, "action_kommen", "KommenGehen;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Kommen", 1, 1, 1, "1" });

            // Same category string as Kommen, but BuchungslogikStandardaktionType is null. It
            // takes column 2 of row 1, next to Kommen.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("ff888524-2f46-4cf1-b32e-5b49467c32c7"), "Gehen", null, null, "action_gehen", "KommenGehen;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Gehen", 2, 2, 1, "2" });

            // Sortierung 5 places it fifth in the flat order, yet SortierungSpalte 2 and
            // SortierungZeile 3 put it in the right-hand column of the third row. The flat order
            // and the grid are stored independently, and nothing keeps them in step.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("8005da02-2b06-40df-811a-a18ddcabe2f7"), "Dienstgang Beginn", null, null, "action_dienstgang_beginn", "Dienstgang;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Dienstgang Beginn", 5, 2, 3, "8" });

            // Column 1 of row 3, to the left of Dienstgang Beginn even though its Sortierung (6)
            // comes after it.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("6054871f-5c85-4d4c-9bd7-b316f823b9b0"), "Dienstgang Ende", null, null, "action_dienstgang_ende", "Dienstgang;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Dienstgang Ende", 6, 1, 3, "4" });

            // Column 1 of row 2. Its category string starts with Pause instead of KommenGehen or
            // Dienstgang; the second name is the same in all six rows.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("3e0436a5-8095-4ff6-983a-ee83ed2f4020"), "Pausenbeginn", null, null, "action_pause_beginn", "Pause;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Pausenbeginn", 3, 1, 2, "16" });

            // With this row the six (SortierungSpalte, SortierungZeile) pairs are (1,1), (2,1),
            // (1,2), (2,2), (2,3) and (1,3). That fills a two-column, three-row grid with no cell
            // used twice, while Sortierung runs 1 to 6 without gaps.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "BuchungslogikStandardaktionType", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("43131af0-9aca-4aa3-b189-246866905c55"), "Pausenende", null, null, "action_pause_ende", "Pause;WildcardCategory", new DateTime(2022, 7, 21, 0, 0, 0, 0, DateTimeKind.Unspecified), "BuchungAktionSeedData", null, "Pausenende", 4, 2, 2, "32" });
        }

        /// <summary>
        /// Describes the complete model after this migration, one Entity block per mapped class,
        /// keyed by the class's full name. It declares no relationships. Column types are the
        /// SQLite storage classes TEXT and INTEGER: Guid, DateTime and DateTimeOffset values are
        /// stored as TEXT, and bool and int values as INTEGER.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core tooling version as a model annotation; it produces no schema
            // change.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.25");

            // ZeitVon and ZeitBis are mapped as required strings, not time types, so any
            // comparison done in SQL is a text comparison.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // The Guid key is stored as TEXT in column ID. ValueGeneratedOnAdd lets EF
                    // Core supply a new Guid when an entity is added with the default key. Every
                    // entity in this model uses this same key setup.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The four S_ columns (comment, last change, last modifier, tenant token)
                    // appear on every entity with identical names and types. Properties with no
                    // HasColumnName are stored under their property name.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // A non-nullable DateTime, so each row must carry a value; it is stored as
                    // text, not as a numeric timestamp.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // IsRequired makes the column NOT NULL; the other strings here are nullable.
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

                    // The key is Id alone; nothing else in this entity is unique.
                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // This block has no HasData, unlike the hardware and UI style entities below. That is
            // how the model reflects the rows Up deletes: EF Core no longer counts them as seed
            // data.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // AnzeigeName, Kategorie, Name and Type are the entity's required strings. A
                    // row without any of them is rejected, which is why Down fills all four.
                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional. Of the six rows in Down, only Kommen has a value here.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    // A single text column; the seed rows store several category names in it
                    // separated by semicolons, and the database does not split or check them.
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

                    // Sortierung, SortierungSpalte and SortierungZeile are non-nullable ints, so a
                    // row left unset in code is stored as 0 in each.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is stored as text, although the seed rows only put numeric strings into
                    // it.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");
                });

            // RefIdBuchungValue is a plain Guid column with no relationship or index configured,
            // so the link to TAB_BUCHUNGVALUES exists only by value.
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

                    // GiltBisDate and GiltVonDate are nullable, so a lookup value may have no
                    // start, no end or neither. Both are stored as text with their offset.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    // Kategorien and Key are required. Key has no unique index, so duplicates are
                    // allowed at the database level.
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

                    // Unlike the int columns of the booking action entity, this Sortierung is
                    // nullable and may be left empty.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // Each booking value refers to a booking action through RefIdBuchungAktion. Name,
            // AnzeigeName, DefaultValue and Use are required; InputControl is optional.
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

                    // Plain Guid with no index or relationship, so rows can refer to IDs that Up
                    // removed from TAB_BUCHUNGAKTIONEN.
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

            // Links a booking action, through RefIdBuchungAktion, to a required Folgeaktion string
            // and an optional FolgeaktionenUnerwartet string.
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

                    // Non-nullable int, stored as INTEGER.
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

                    // Like the other RefId columns, this one has no relationship or index.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");
                });

            // Holds device settings as non-nullable ints. Because they are non-nullable, the seed
            // row must give each of them a value.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBHardwareParameterModel", b =>
                {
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

                    // The one seed row stays part of the model, so EF Core will not plan to delete
                    // it. HasData needs an explicit key, which is why the Id is fixed here even
                    // though the key is ValueGeneratedOnAdd. The seed leaves Comment and
                    // MandantToken unset, so they are null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                            BarcodeMode = 0,
                            DisplayBrightnessCommon = 50,
                            DisplayBrightnessHome = 50,
                            KeyBeep = -1,
                            KeyRepeat = 4000,
                            LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareParameterSeedData"
                        });
                });

            // Data is required, Beschreibung is optional, and Type is stored as an int.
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

                    // A non-unique index, so one RefIdMitarbeiter can have several rows in this
                    // table.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Keeps one row per identity token and token type; the unique index below enforces
            // that.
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

                    // COLLATE NOCASE makes SQLite compare this column ignoring ASCII case.
                    // Comparisons, and the unique index below, therefore treat two tokens that
                    // differ only in letter case as equal.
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

                    // The unique index covers both columns together. The same token may appear
                    // once for each IdentityTokenType, and inserting a second row for an existing
                    // pair fails.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Stores messages for a person through RefIdMitarbeiter, with required Message and
            // Type texts. Sended is a non-nullable DateTime.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // bool is stored as INTEGER, which SQLite holds as 0 or 1.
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

                    // Non-unique, so a person can have many messages.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Apart from the key, IsActive and the S_ columns, every column here is an optional
            // string. The database does not enforce uniqueness of Personalnummer or PersonToken.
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

                    // Non-nullable bool stored as INTEGER, so each person row has an explicit
                    // active flag.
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

            // Pairs each colour and the icon collection with a matching Default column, and all of
            // them are required. A row cannot leave a setting empty, and the default value stays
            // stored next to the current one.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b =>
                {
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

                    b.Property<string>("DeviceIdentityScope")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DisplayBackgroundColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DisplayBackgroundColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("IconCollection")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("IconCollectionDefault")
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

                    b.Property<string>("ThirdColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unique, so there can be at most one style row per DeviceIdentityScope.
                    b.HasIndex("DeviceIdentityScope")
                        .IsUnique()
                        .HasName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    b.ToTable("TAB_USERINTERFACEPARAMETER");

                    // Two seed rows with different DeviceIdentityScope values, as the unique index
                    // requires. In each row every setting equals its Default counterpart. Like the
                    // hardware seed, these rows stay in the model, so EF Core keeps them rather
                    // than deleting them as it did the booking actions.
                    b.HasData(
                        new
                        {
                            Id = new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            ClockLargeColor = "#BABDBD",
                            ClockLargeColorDefault = "#BABDBD",
                            DeviceIdentityScope = "ZTKaro",
                            DisplayBackgroundColor = "#000000",
                            DisplayBackgroundColorDefault = "#000000",
                            IconCollection = "ZTKaro",
                            IconCollectionDefault = "ZTKaro",
                            LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "UserInterfaceStyleParameterSeedData",
                            ListButtonFillColor = "#464545",
                            ListButtonFillColorDefault = "#464545",
                            ListButtonTextColor = "#2196F3",
                            ListButtonTextColorDefault = "#2196F3",
                            TextColor = "#BABDBD",
                            TextColorDefault = "#BABDBD",
                            TextStatusColor = "#BABDBD",
                            TextStatusColorDefault = "#BABDBD",
                            ThirdColor = "#FFFF00",
                            ThirdColorDefault = "#FFFF00"
                        },
                        new
                        {
                            Id = new Guid("3ba451dc-a5a5-4d8a-817b-81ae3f2993b5"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            ClockLargeColor = "#FAFAFA",
                            ClockLargeColorDefault = "#FAFAFA",
                            DeviceIdentityScope = "ZTKaroTouch",
                            DisplayBackgroundColor = "#000000",
                            DisplayBackgroundColorDefault = "#000000",
                            IconCollection = "ZTKaroTouch",
                            IconCollectionDefault = "ZTKaroTouch",
                            LastChange = new DateTime(2022, 7, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "UserInterfaceStyleParameterSeedData",
                            ListButtonFillColor = "#464545",
                            ListButtonFillColorDefault = "#464545",
                            ListButtonTextColor = "#FAFAFA",
                            ListButtonTextColorDefault = "#FAFAFA",
                            TextColor = "#FAFAFA",
                            TextColorDefault = "#FAFAFA",
                            TextStatusColor = "#BBBABABA",
                            TextStatusColorDefault = "#BBBABABA",
                            ThirdColor = "#FFFF00",
                            ThirdColorDefault = "#FFFF00"
                        });
                });
#pragma warning restore 612, 618
        }
    }
}
