/*
 * Adds two rows to the TAB_EINSTELLUNG settings table when the migration is applied and removes
 * exactly those two rows, by primary key, when it is rolled back. Up and Down share nothing at run
 * time except the two hard-coded GUID keys, which must stay identical in both methods.
 * BuildTargetModel only describes the entity model as it stands after this migration (tables,
 * column names and types, keys, indexes and seed data) and issues no SQL itself. It maps eight
 * entities to SQLite-style TEXT and INTEGER column types; every entity has a GUID key in column ID
 * and the same four audit columns with the S_ prefix.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to ZeiterfassungscontrollerDBContext. The
    /// Migration attribute's ID string is what EF sorts to decide the order in which migrations
    /// run, and it is the value written to the migrations history table once Up succeeds.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20210601064844_AddEinstellungBookOkSeconds")]
    public class AddEinstellungBookOkSeconds : Migration
    {
        /// <summary>
        /// Inserts the two setting rows in two separate InsertData calls. Neither row depends on
        /// the other, so their order does not matter. Up issues only data inserts and changes no
        /// schema.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values are matched to the columns by position. For this row, the fourth value "5"
            // goes into DefaultWert and both DefaultIsEnabled and IsEnabled are true. Wert,
            // S_COMMENT and S_MANDANTTOKEN are left null. A row whose ID already exists in the
            // table makes this insert fail on the primary key.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new string[]
                {
                    "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert"
                },
                values: new object[]
                    {
                        new Guid("2a45cb93-2d5d-424b-bbee-24109c1cd0fd"), null, true, "5", true, new DateTime(2021, 6, 1, 0, 0, 0), "Initial", null, "BookingOkSeconds", null
                    });

            // This row has the same shape and the same DefaultWert "5" as the first one, but both
            // enabled flags are false. Its Name differs from the first row's, so the two inserts
            // cannot collide with each other on the Name/MandantToken unique index.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new string[]
                {
                    "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert"
                },
                values: new object[]
                    {
                        new Guid("a6df500f-133a-492e-81ea-910cb24b025c"), null, false, "5", false, new DateTime(2021, 6, 1, 0, 0, 0), "Initial", null, "BookingRepeatedPreventSeconds", null
                    });
        }

        /// <summary>
        /// Reverses Up by deleting the two rows by key only. Any edits made to these rows after Up
        /// ran, such as a changed Wert, are discarded. If a row is already missing, that delete
        /// simply affects no rows.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key must equal the GUID inserted first in Up. If the two ever differ, rolling
            // back leaves the inserted row behind.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("2a45cb93-2d5d-424b-bbee-24109c1cd0fd"));

            // Matches the second InsertData in Up by the same GUID.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("a6df500f-133a-492e-81ea-910cb24b025c"));
        }

        /// <summary>
        /// Describes the full model snapshot after this migration. EF compares it with the current
        /// model to work out the next migration, so changes here affect future diffs rather than
        /// the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the version of the EF Core tooling the snapshot was made with.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Maps the booking-action entity to TAB_BUCHUNGAKTIONEN. Entities are referred to by
            // their full type-name strings rather than typeof, so the snapshot does not depend on
            // the CLR types still existing.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
            {
                // With ValueGeneratedOnAdd on a Guid key, EF creates the GUID when the entity is
                // added, unless the caller sets one. The property Id is stored in column ID.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                // IsRequired makes this a NOT NULL column. String properties without IsRequired,
                // such as IconId, accept null.
                b.Property<string>("AnzeigeName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Only the four audit properties (Comment, LastChange, LastModifier, MandantToken)
                // are renamed to S_-prefixed columns. Every other property keeps its property name
                // as its column name.
                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                b.Property<string>("IconId")
                    .HasColumnType("TEXT");

                b.Property<string>("Kategorie")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The DateTime is stored as TEXT, so comparisons in the database are comparisons
                // of its text form.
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

                // The three sort integers are non-nullable value types, so they default to 0 when
                // a caller does not set them.
                b.Property<int>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungSpalte")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungZeile")
                    .HasColumnType("INTEGER");

                // Type is a required string, not a number, even though every seeded value is
                // numeric text. Queries therefore compare it as text, where "16" sorts before "2".
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The GUID Id is the only key. No unique index is declared on Name or Type, so
                // duplicate action names are possible.
                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGAKTIONEN");

                // Seeds eight actions in four pairs, one pair per Kategorie. In all eight rows
                // Sortierung equals (SortierungZeile - 1) * 2 + SortierungSpalte. For example,
                // Dienstgang Ende has Zeile 2 and Spalte 1, which gives 3, and Pausenende has
                // Zeile 3 and Spalte 2, which gives 6. Each pair shares a row, with one entry in
                // column 1 and one in column 2.
                b.HasData(
                new
                {
                    Id = new Guid("3d3a2f28-cc92-496a-80ee-dc1d8f7d2135"),
                    AnzeigeName = "Kommen",
                    IconId = "action_kommen",
                    Kategorie = "KommenGehen",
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
                    Id = new Guid("c15c39ae-e0f1-4966-ad02-908af26a41f4"),
                    AnzeigeName = "Gehen",
                    IconId = "action_gehen",
                    Kategorie = "KommenGehen",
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
                    Id = new Guid("5e540e28-aa16-44c1-b3cc-2400df8e49ac"),
                    AnzeigeName = "Dienstgang Beginn",
                    IconId = "action_dienstgang_beginn",
                    Kategorie = "Dienstgang",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "Dienstgang Beginn",
                    Sortierung = 4,
                    SortierungSpalte = 2,
                    SortierungZeile = 2,
                    Type = "8"
                },
                new
                {
                    Id = new Guid("d17beb5e-15ab-452c-a157-91f1a0667a8d"),
                    AnzeigeName = "Dienstgang Ende",
                    IconId = "action_dienstgang_ende",
                    Kategorie = "Dienstgang",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "Dienstgang Ende",
                    Sortierung = 3,
                    SortierungSpalte = 1,
                    SortierungZeile = 2,
                    Type = "4"
                },
                new
                {
                    Id = new Guid("15fb794b-8e63-42e0-880c-155184280b5b"),
                    AnzeigeName = "Pausenbeginn",
                    IconId = "action_pause_beginn",
                    Kategorie = "Pause",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "Pausenbeginn",
                    Sortierung = 5,
                    SortierungSpalte = 1,
                    SortierungZeile = 3,
                    Type = "16"
                },
                new
                {
                    Id = new Guid("084ba27f-c7ad-45f6-88a1-79905cce2c5e"),
                    AnzeigeName = "Pausenende",
                    IconId = "action_pause_ende",
                    Kategorie = "Pause",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "Pausenende",
                    Sortierung = 6,
                    SortierungSpalte = 2,
                    SortierungZeile = 3,
                    Type = "32"
                },
                new
                {
                    Id = new Guid("13320c46-401e-4396-89c1-a91570709dc1"),
                    AnzeigeName = "F1",
                    IconId = "action_beginn",
                    Kategorie = "Bereitschaft",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "F1",
                    Sortierung = 7,
                    SortierungSpalte = 1,
                    SortierungZeile = 4,
                    Type = "64"
                },
                new
                {
                    Id = new Guid("69e74977-3b2d-400c-a15b-b62694dd82c7"),
                    AnzeigeName = "F2",
                    IconId = "action_ende",
                    Kategorie = "Bereitschaft",
                    LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    LastModifier = "Initial",
                    Name = "F2",
                    Sortierung = 8,
                    SortierungSpalte = 2,
                    SortierungZeile = 4,
                    Type = "128"
                });
            });

            // Maps the booking-value entity to TAB_BUCHUNGVALUES. No seed data is declared for it.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                // DefaultValue and Use are NOT NULL, while InputControl may be null.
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

                // This GUID is a plain column. The model declares no relationship or index for it,
                // so the database does not tie it to a TAB_BUCHUNGAKTIONEN row, and lookups by it
                // are not backed by an index.
                b.Property<Guid>("RefIdBuchungAktion")
                    .HasColumnType("TEXT");

                b.Property<string>("Use")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGVALUES");
            });

            // Maps the settings entity to TAB_EINSTELLUNG, the table that Up and Down write to.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                // Each setting carries both a current value (IsEnabled, Wert) and a default value
                // (DefaultIsEnabled, DefaultWert). The bools are stored as INTEGER.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

                // DefaultWert and Wert are both nullable text, so numeric settings such as the "5"
                // inserted in Up are kept as strings.
                b.Property<string>("DefaultWert")
                    .HasColumnType("TEXT");

                b.Property<bool>("IsEnabled")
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

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Wert")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // The pair Name plus MandantToken must be unique. This is the rule that any new
                // setting row, including those inserted in Up, has to keep for its tenant token.
                b.HasIndex("Name", "MandantToken")
                    .IsUnique()
                    .HasName("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");

                b.ToTable("TAB_EINSTELLUNG");
                // Seed rows that the model declares for this table. Both leave every text value
                // except Name and LastModifier unset, and they differ in their enabled flags.
                b.HasData(
                    new
                    {
                        Id = new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),

                        DefaultIsEnabled = false,
                        IsEnabled = false,
                        LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "Initial",
                        Name = "BookingWildcard"
                    },
                    new
                    {
                        Id = new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"),
                        DefaultIsEnabled = true,
                        IsEnabled = true,
                        LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "Initial",
                        Name = "BookingRepeatedWarning"
                    });
            });

            // Maps ident media to TAB_IDENTMEDIUM. Each row links one medium to an employee
            // through RefIdMitarbeiter.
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

                // Data is required, while Beschreibung may be null.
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

                // Unlike the booking action's Type, this Type is an integer column.
                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // The index is not unique, so one employee can own several ident media, and
                // lookups by employee are indexed.
                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                b.ToTable("TAB_IDENTMEDIUM");
            });

            // Maps TAB_LASTEVENTS, which holds a booking type and a timestamp per employee.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                // BuchungTyp is stored as INTEGER here, whereas booking actions store their Type
                // as text.
                b.Property<int>("BuchungTyp")
                    .HasColumnType("INTEGER");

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

                // A DateTimeOffset is stored as TEXT, so the offset is kept together with the
                // time.
                b.Property<DateTimeOffset>("Zeitstempel")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // This index is unique, which limits the table to one row per RefIdMitarbeiter. A
                // second insert for the same employee fails, so an existing row has to be updated
                // instead.
                b.HasIndex("RefIdMitarbeiter")
                    .IsUnique()
                    .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                b.ToTable("TAB_LASTEVENTS");
            });

            // Maps messages to TAB_MESSAGES, each addressed to one employee by RefIdMitarbeiter.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                // IsPermanent and Sended are non-nullable, so every message row has a value for
                // both.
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

                b.Property<DateTime>("Sended")
                    .HasColumnType("TEXT");

                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // The index is not unique, so one employee can have many messages.
                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                b.ToTable("TAB_MESSAGES");
            });

            // Maps employees to TAB_MITARBEITER, the row that the RefIdMitarbeiter columns of the
            // other tables hold the GUID of.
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

                // IsActive is the only non-nullable field besides the key and LastChange. Every
                // name and number field below may be null.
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

                // PersonToken and Personalnummer are plain nullable text. No index, uniqueness or
                // required flag is declared for either.
                b.Property<string>("PersonToken")
                    .HasColumnType("TEXT");

                b.Property<string>("Personalnummer")
                    .HasColumnType("TEXT");

                b.Property<string>("Titel")
                    .HasColumnType("TEXT");

                b.Property<string>("Vorname")
                    .HasColumnType("TEXT");

                // The key is the only constraint declared for this table.
                b.HasKey("Id");

                b.ToTable("TAB_MITARBEITER");
            });

        }
    }
}
