/*
 * Describes the whole model of the configuration database context as EF Core sees it: twelve
 * entity types, each mapped to its own table with SQLite-style TEXT and INTEGER column types. Each
 * entity has a Guid key in column ID and the shared audit columns S_COMMENT, S_LASTCHANGE,
 * S_LASTMODIFIER and S_MANDANTTOKEN. EF Core's migration tooling rebuilds the model from
 * BuildModel and compares it with the current model to decide what the next migration must change,
 * so edits here change that migration. The model also fixes indexes and seed rows for four tables,
 * and declares no relationships, so every Guid reference column is a plain value with no
 * foreign-key constraint.
 */
using System;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The attribute ties this snapshot to the context type, which is how the migration tooling
    /// finds the snapshot that belongs to that context when it adds or removes a migration.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    internal class ZeiterfassungscontrollerDBContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Replays every entity mapping on the given builder in a fixed form: property name, CLR
        /// type, column type, optional column name, nullability, key, indexes, table and seed data.
        /// Nothing is read from the entity classes at run time, so the class shape and this
        /// description can differ until the next migration is added.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records which EF Core version described this model; the tooling reads the annotation
            // back when comparing models.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.28");

            // Entity types are named by full type name as a string, not by typeof, so the snapshot
            // still builds if the class is renamed or moved, but the name must then be updated
            // here by a new migration.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    // For a Guid key, ValueGeneratedOnAdd makes EF Core create a new Guid on the
                    // client when an entity with an empty Id is added, and the TEXT column type
                    // means the database stores the Guid as text.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Only the four audit properties and the key get an explicit column name;
                    // every other property keeps EF Core's default, where the column is named
                    // exactly like the property, for example Type stays Type.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // A non-nullable DateTime maps to a NOT NULL TEXT column, so a row can only be
                    // saved with some timestamp, even DateTime.MinValue if nothing was set.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // IsRequired on a string makes the column NOT NULL; string properties without
                    // it, such as VoreinstellungAktion below, map to nullable columns.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    // A nullable int, so a row can leave the value out entirely rather than store
                    // 0.
                    b.Property<int?>("Wochentage")
                        .HasColumnType("INTEGER");

                    // The two time bounds are kept as required text, so the database checks only
                    // that a value is present, not that it reads as a time or that ZeitVon comes
                    // before ZeitBis.
                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The single-column primary key on Id is the only uniqueness rule for this
                    // table; two rows with the same times and weekdays are allowed.
                    b.HasKey("Id");

                    // With no schema argument the table goes to the provider's default schema, the
                    // same effect as the tables below that pass a null schema.
                    b.ToTable("TAB_AUTOMATIKMODUS");
                });

            // Actions carry three ordering numbers and a Kategorie string; only Type, Name,
            // AnzeigeName and Kategorie are required among the non-audit text columns.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nullable and, in the seed rows below, set only on the first row, so the
                    // other five seeded actions store null here.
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

                    // Sortierung, SortierungSpalte and SortierungZeile are non-nullable, so every
                    // action row must carry all three numbers; nothing in the model keeps them
                    // unique.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // HasData rows are inserted by migrations and tracked by their fixed Id:
                    // changing a value here yields an update in the next migration, and removing a
                    // row yields a delete. Seed rows must give the key and every required
                    // property, because value generation is not applied to them. The six rows
                    // number Sortierung 1 to 6 and give each a distinct (SortierungSpalte,
                    // SortierungZeile) pair covering columns 1 to 2 and rows 1 to 3. Kategorie
                    // holds two tokens separated by a semicolon, and Type is stored as a digit
                    // string, not as an integer.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cde66b11-57ef-4eab-9edf-98ea28750113"),
                            AnzeigeName = "Kommen",
                            BuchungslogikStandardaktionType = "1",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("e1b2f95e-0d18-4b11-b72d-4604be42152c"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("06295388-77fe-43dd-907d-88d32df390ea"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("73767f46-5dce-4865-848a-4820cc6c391b"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        },
                        new
                        {
                            Id = new Guid("3964c2b2-c5e3-40db-82c8-2834172bc1bc"),
                            AnzeigeName = "Dienstgangende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgangende",
                            Sortierung = 5,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("5bec0730-c53f-4802-8161-7d503741820d"),
                            AnzeigeName = "Dienstgangbeginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang;WildcardCategory",
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungAktionSeedData",
                            Name = "Dienstgangbeginn",
                            Sortierung = 6,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        });
                });

            // Lookup values point at a value definition through RefIdBuchungValue and can name
            // parent lookups, all as plain columns without declared relationships.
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

                    // Both validity bounds are nullable DateTimeOffset values stored as text, so a
                    // row may have no lower bound, no upper bound, or neither.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    // Kategorien and Key are the only required text columns besides the audit
                    // ones; there is no index on Key, so the same key can appear in several rows,
                    // even within one lookup.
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

                    b.Property<string>("LookupName")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("ParentLookupKeys")
                        .HasColumnType("TEXT");

                    b.Property<string>("ParentLookupName")
                        .HasColumnType("TEXT");

                    // Non-nullable, so each lookup row stores some Guid here, but without a
                    // foreign key the database does not check that a matching value row exists or
                    // delete lookups along with it.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    // Nullable, unlike the non-nullable ordering columns of the action table, so
                    // unsorted lookup rows can store null.
                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
                });

            // Value definitions hang off an action through RefIdBuchungAktion and store their
            // input settings, default and optional validation rule as text.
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

                    // Required, so every value definition must store a default string, even if the
                    // input control leaves it unused.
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

                    // Plain Guid column with no foreign key and no index, so lookups by action
                    // scan the table and deleting an action leaves its value rows in place.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("ScanOption")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ValidationErrorMsg")
                        .HasColumnType("TEXT");

                    // The regular expression and its error message are both nullable and are
                    // stored independently, so the database accepts one without the other.
                    b.Property<string>("ValidationRegEx")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Follow-up rules pair an action, referenced by RefIdBuchungAktion, with the name of
            // the action expected next and an age limit in minutes.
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

                    // Non-nullable minutes value; the seed row below uses 720, which is 12 hours.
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

                    // No foreign key is declared; the seed row below relies on its value matching
                    // the Id of the first seeded action row by convention only.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN");

                    // The single seed row links the first seeded action (the one named Kommen) to
                    // Folgeaktion Gehen, which matches the Name of the second seeded action. The
                    // link is by Id for the source and by name text for the follow-up, and the
                    // model enforces neither.
                    b.HasData(
                        new
                        {
                            Id = new Guid("86a3d053-7885-443b-8a6b-66f1f7901745"),
                            Folgeaktion = "Gehen",
                            LastBookingMaxAgeMinutes = 720,
                            LastChange = new DateTime(2022, 10, 11, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "BuchungslogikFolgeaktionSeedData",
                            RefIdBuchungAktion = new Guid("cde66b11-57ef-4eab-9edf-98ea28750113")
                        });
                });

            // Hardware settings for the device, kept as one seeded row of integer parameters plus
            // an optional free-text sensor parameter string.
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

                    b.Property<int>("DisplayBrightnessOffset")
                        .HasColumnType("INTEGER");

                    // HasDefaultValue gives the column a database default of 40, and
                    // ValueGeneratedOnAdd lets the database fill it on insert. EF Core leaves the
                    // property out of the INSERT when it still holds the CLR default 0, so adding
                    // an entity with 0 stores 40, while any other value, such as 55, is written as
                    // given.
                    b.Property<int>("FingerprintMatchScoreMinimum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(40);

                    b.Property<string>("FingerprintSensorDeviceParameters")
                        .HasColumnType("TEXT");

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

                    // The explicit null second argument is the schema, so the table lands in the
                    // default schema just like tables mapped without it.
                    b.ToTable("TAB_HARDWAREPARAMETER", (string)null);

                    // The seed row states FingerprintMatchScoreMinimum as 40 explicitly, the same
                    // value as the column default, and leaves FingerprintSensorDeviceParameters
                    // null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                            BarcodeMode = 0,
                            DisplayBrightnessCommon = 2,
                            DisplayBrightnessHome = 2,
                            DisplayBrightnessOffset = 0,
                            FingerprintMatchScoreMinimum = 40,
                            KeyBeep = -1,
                            KeyRepeat = 4000,
                            LastChange = new DateTime(2022, 5, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareParameterSeedData"
                        });
                });

            // Identification media belong to a Mitarbeiter through RefIdMitarbeiter; Data is the
            // required payload and Type an integer kind.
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

                    // A plain, non-unique index, so one Mitarbeiter can own several media and
                    // lookups by that column avoid a full scan; it is not a foreign key.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Holds the last recorded event per identity, keyed in practice by the unique
            // token-and-type index below rather than by Id.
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

                    // The column type carries the SQLite collation NOCASE, so comparisons on this
                    // column, including the unique index below, ignore case for ASCII letters:
                    // "ab12" and "AB12" count as the same token.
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

                    // Non-nullable DateTimeOffset stored as text, unlike the audit LastChange
                    // column, which is a DateTime without an offset.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // At most one row may exist for each (IdentityToken, IdentityTokenType) pair,
                    // so a second insert for the same pair fails in SaveChanges with a
                    // DbUpdateException. Under NOCASE, token "ab12" with type 1 clashes with
                    // "AB12" and type 1, while "ab12" with type 2 is allowed.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Messages addressed to a Mitarbeiter, with a required text and type, a send timestamp
            // and a permanence flag.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The bool is stored in an INTEGER column, as the provider does for every
                    // boolean in this model.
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

                    // Non-unique index for finding all messages of one Mitarbeiter; without a
                    // foreign key, messages are kept when that Mitarbeiter row is deleted.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Every personal field is nullable and there is no index on Personalnummer or
            // PersonToken, so the database accepts empty records and duplicate numbers.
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

                    // Non-nullable bool, so each employee row stores an explicit active flag.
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

            // Display style settings, one row per device scope. Most settings come as a pair, a
            // current value and a required Default value, and two colours also have a nullable
            // CorporateDesign variant.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBUserInterfaceStyleParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("ActiveColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nullable, unlike ActiveColor and ActiveColorDefault; both seed rows leave it
                    // null, as they do ThirdColorCorporateDesign.
                    b.Property<string>("ActiveColorCorporateDesign")
                        .HasColumnType("TEXT");

                    b.Property<string>("ActiveColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("AnalogClockEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("AnalogClockEnabledDefault")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ClockLargeColor")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ClockLargeColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required and unique through the index below, so it names the single style
                    // row for one device scope.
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

                    b.Property<string>("ThirdColorCorporateDesign")
                        .HasColumnType("TEXT");

                    b.Property<string>("ThirdColorDefault")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Only one style row may exist per DeviceIdentityScope. The column has no
                    // NOCASE collation, so uniqueness follows SQLite's default case-sensitive
                    // comparison.
                    b.HasIndex("DeviceIdentityScope")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    b.ToTable("TAB_USERINTERFACEPARAMETER", (string)null);

                    // Two seed rows, one per DeviceIdentityScope value, each setting every current
                    // colour equal to its Default counterpart and storing colours as text exactly
                    // as written; nothing in the model checks their format.
                    b.HasData(
                        new
                        {
                            Id = new Guid("65084c18-a4fb-4c3d-9560-6bbe51a5e19e"),
                            ActiveColor = "#2196F3",
                            ActiveColorDefault = "#2196F3",
                            AnalogClockEnabled = false,
                            AnalogClockEnabledDefault = false,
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
                            AnalogClockEnabled = false,
                            AnalogClockEnabledDefault = false,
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

            // A key-value table for parameters where both Key and Value are required text.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBZEParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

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

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // One row per Key. The Key column uses plain TEXT, so uniqueness is
                    // case-sensitive: "Mode" and "mode" can both exist, unlike the NOCASE token
                    // column of the last-events table.
                    b.HasIndex("Key")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_ZEPARAMETER_KEY");

                    // Like the other tables with an explicit null second argument, this maps into
                    // the default schema.
                    b.ToTable("TAB_ZEPARAMETER", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
