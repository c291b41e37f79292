/*
 * An Entity Framework Core migration that sets DefaultIsEnabled to true on one seeded
 * TAB_EINSTELLUNG row when upgrading, and back to false when rolling back. Up and Down each issue
 * a single UpdateData on the same ID key, so they undo each other and touch nothing else.
 * BuildTargetModel records the full model as it stands after this migration: entities, column
 * names and types, keys, indexes and seed rows. EF Core compares that model against the next model
 * when it builds later migrations. The class attributes bind the migration to
 * ZeiterfassungscontrollerDBContext and give it the ID that sets its order among migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// DbContext selects the context whose migration list this belongs to. The Migration ID is
    /// written to the migrations history table, and IDs are sorted as strings to decide the apply
    /// order. Renaming the ID makes an already migrated database treat this as a new, unapplied
    /// migration.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20210714045327_DefaultEinstellungWildcard")]
    public class DefaultEinstellungWildcard : Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration. The UpdateData call becomes
        /// one UPDATE on TAB_EINSTELLUNG, filtered by the ID column equal to the given Guid. The
        /// columns and values arrays pair by position, so DefaultIsEnabled receives true.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key Guid matches the Id of the BookingWildcard seed row in the
            // DBEinstellungModel HasData below. That match keeps the snapshot and the data change
            // consistent. If one Guid changes, the other must change with it.
            migrationBuilder.UpdateData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                columns: new[] { "DefaultIsEnabled" },
                values: new object[] { true });
        }

        /// <summary>
        /// Runs when the database is migrated back to an earlier migration. It writes false into
        /// the same column of the same row, which reverses Up exactly.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                columns: new[] { "DefaultIsEnabled" },
                values: new object[] { false });
        }

        /// <summary>
        /// The column types follow the SQLite mapping used throughout. Guid, string, DateTime and
        /// DateTimeOffset are stored as TEXT; bool and int are stored as INTEGER. Properties
        /// without HasColumnName keep the property name as the column name.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records the EF Core version that built this model, stored as a model annotation. It
            // has no effect on the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // DBBuchungAktionModel maps to TAB_BUCHUNGAKTIONEN and carries eight seed rows defined
            // further down.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
            {
                // ValueGeneratedOnAdd on a Guid key lets EF Core supply a new Guid on insert when
                // the entity still holds the default empty value. Seed rows set their Id
                // explicitly, so they keep fixed keys.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                // IsRequired makes the column NOT NULL. Reference-type strings without it are
                // nullable. Value types such as int, bool and DateTime are non-nullable from their
                // CLR type alone.
                b.Property<string>("AnzeigeName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                b.Property<string>("IconId")
                    .HasColumnType("TEXT");

                b.Property<string>("Kategorie")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN columns appear
                // with the same names on every entity in this model, so code reading them can
                // treat all tables alike.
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

                // The seed gives Sortierung values 1 to 8, each used once. SortierungSpalte is 1
                // or 2 and SortierungZeile is 1 to 4, and every seeded (Spalte, Zeile) pair is
                // distinct, filling a two-by-four grid. For example, Kommen sits at (1,1) and
                // Gehen at (2,1). No index enforces this.
                b.Property<int>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungSpalte")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungZeile")
                    .HasColumnType("INTEGER");

                // Type is stored as text. The seeded values "1", "2", "4", "8", "16", "32", "64"
                // and "128" are each a distinct power of two.
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGAKTIONEN");

                // Seed rows are anonymous objects keyed by property name. Properties left out,
                // such as Comment and MandantToken here, are seeded as null. EF Core tracks seed
                // rows by Id, so editing a value in a later model yields an UpdateData like the
                // one in Up rather than a delete and insert.
                b.HasData(
                    new
                    {
                        Id = new Guid("e3b2a5be-7292-47b0-a4d0-61b852a25e36"),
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
                        Id = new Guid("d805047c-5782-4674-b1a9-591efe7e9eba"),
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
                        Id = new Guid("864314b3-c42b-4e8c-8f0f-3f78b50e026e"),
                        AnzeigeName = "Dienstgang Beginn",
                        IconId = "action_dienstgang_beginn",
                        Kategorie = "Dienstgang",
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
                        Id = new Guid("fdd8dd0f-d542-4b06-a127-1f6358dd68e4"),
                        AnzeigeName = "Dienstgang Ende",
                        IconId = "action_dienstgang_ende",
                        Kategorie = "Dienstgang",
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
                        Id = new Guid("47add384-3c6e-47d2-8eda-dbb6c91babc6"),
                        AnzeigeName = "Pausenbeginn",
                        IconId = "action_pause_beginn",
                        Kategorie = "Pause",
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
                        Id = new Guid("f988e032-ffe4-4bc5-bbb9-5d437162c2a1"),
                        AnzeigeName = "Pausenende",
                        IconId = "action_pause_ende",
                        Kategorie = "Pause",
                        LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "Initial",
                        Name = "Pausenende",
                        Sortierung = 4,
                        SortierungSpalte = 2,
                        SortierungZeile = 2,
                        Type = "32"
                    },
                    new
                    {
                        Id = new Guid("abe200a5-b992-4de3-b7fa-d0e13dc55c60"),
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
                        Id = new Guid("fba7c309-fa20-444d-804e-0432d7740272"),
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

            // DBBuchungValueModel maps to TAB_BUCHUNGVALUES. RefIdBuchungAktion is a plain Guid
            // column with no relationship or index declared, so the database adds no foreign key
            // constraint for it.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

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

                // Use, Name and DefaultValue are required. InputControl may be null.
                b.Property<string>("Use")
                   .IsRequired()
                   .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGVALUES");
            });

            // DBEinstellungModel maps to TAB_EINSTELLUNG, the table that Up and Down change.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

                // DefaultIsEnabled and IsEnabled are separate bool columns stored as INTEGER 0 or
                // 1. This migration changes only DefaultIsEnabled and leaves IsEnabled as it is.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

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

                // The unique index allows a Name only once per MandantToken. SQLite treats NULLs
                // as distinct in unique indexes, so rows whose MandantToken is null are not held
                // unique against each other by this index.
                b.HasIndex("Name", "MandantToken")
                    .IsUnique()
                    .HasName("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");

                b.ToTable("TAB_EINSTELLUNG");

                // Both seed rows leave MandantToken, Wert and DefaultWert null. The first row's Id
                // is the key used by Up and Down, and its DefaultIsEnabled = true shows the state
                // after Up.
                b.HasData(
                    new
                    {
                        Id = new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                        DefaultIsEnabled = true,
                        IsEnabled = true,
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

            // DBIdentmediumModel maps to TAB_IDENTMEDIUM. The index on RefIdMitarbeiter is not
            // unique, so several rows may carry the same RefIdMitarbeiter value. Data is required,
            // and Type is stored as an integer.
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

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                b.ToTable("TAB_IDENTMEDIUM");
            });

            // DBLastEventModel maps to TAB_LASTEVENTS. Its RefIdMitarbeiter index is unique, so an
            // insert of a second row with an existing RefIdMitarbeiter value fails. Keeping one
            // row per value therefore means updating the existing row in place.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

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

                // A DateTimeOffset stored as TEXT keeps its offset along with the time.
                b.Property<DateTimeOffset>("Zeitstempel")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.HasIndex("RefIdMitarbeiter")
                    .IsUnique()
                    .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                b.ToTable("TAB_LASTEVENTS");
            });

            // DBMessageModel maps to TAB_MESSAGES, with a non-unique index on RefIdMitarbeiter.
            // Message and Type are required. Sended is a non-nullable DateTime, so every row holds
            // a value for it.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("ID")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnName("S_COMMENT")
                    .HasColumnType("TEXT");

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

                b.HasIndex("RefIdMitarbeiter")
                    .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                b.ToTable("TAB_MESSAGES");
            });

            // DBMitarbeiterModel maps to TAB_MITARBEITER. Apart from the key, IsActive and the
            // shared S_ columns, every descriptive field is a nullable string. Other tables hold
            // RefIdMitarbeiter as a bare Guid, and no relationship to this table is declared in
            // this model.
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

                // The Guid Id is the only key and the only declared constraint on this table. No
                // index is defined on Personalnummer or PersonToken, so duplicates there are not
                // rejected by the database.
                b.HasKey("Id");

                b.ToTable("TAB_MITARBEITER");
            });
#pragma warning restore 612, 618
        }
    }
}
