/*
 * Adds a required integer column FingerprintMatchScoreMinimum to TAB_HARDWAREPARAMETER with a
 * default of 40, and Down drops it again. Up runs its two steps in order. AddColumn fills every
 * existing row with 40. UpdateData then writes 40 into the hardware parameter row whose Guid
 * matches the seed row listed below, so that row agrees with the HasData entry. The update must
 * come after AddColumn, because the target column does not exist before it. BuildTargetModel
 * describes the whole configuration database model as it stands after Up, including columns,
 * indexes and seed rows, and changes no data itself.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

    /// <inheritdoc />
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20250721082421_AddHardwareParameterFingerprintMatchScoreMinimum")]
    public class AddHardwareParameterFingerprintMatchScoreMinimum : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Add new column FingerprintMatchScoreMinimum
            migrationBuilder.AddColumn<int>(
                name: "FingerprintMatchScoreMinimum",
                table: "TAB_HARDWAREPARAMETER",
                type: "INTEGER",
                nullable: false,
                defaultValue: 40);

            // Override the row that was created initially
            migrationBuilder.UpdateData(
                table: "TAB_HARDWAREPARAMETER",
                keyColumn: "ID",
                keyValue: new Guid("cedb5af2-2ef8-4057-9d03-bb5de998c238"),
                column: "FingerprintMatchScoreMinimum",
                value: 40);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored minimum score. A later Up recreates the
            // column with 40 in all existing rows, so values set in the meantime are not restored.
            // BuildTargetModel still lists the field, because it describes the state after Up, not
            // after Down.
            migrationBuilder.DropColumn(
                name: "FingerprintMatchScoreMinimum",
                table: "TAB_HARDWAREPARAMETER");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // EF Core reads this model while applying the migration. Up's UpdateData names no
            // column types, so the ID and FingerprintMatchScoreMinimum entries below are what map
            // its key and value to store types.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.14");

            // DBAutomatikmodusModel keeps ZeitVon and ZeitBis as required text rather than date
            // types, so the database checks only that they are present, not their format. No seed
            // rows exist for this table.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
            {
                // Every entity in this model uses a Guid key stored as TEXT in column ID.
                // ValueGeneratedOnAdd lets EF Core supply a new Guid on insert when the caller
                // sets none, so the table holds no key generator of its own.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Comment, LastChange, LastModifier and MandantToken recur in every entity below,
                // under the same S_-prefixed column names. Of these, only LastChange is
                // non-nullable, so each row must carry a timestamp while the other three may stay
                // null.
                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // DateTime values are kept as TEXT. The seed rows create them with
                // DateTimeKind.Unspecified, so no time zone or offset is stored with them.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                b.Property<string>("LastModifier")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                // None of the seed rows in this model sets MandantToken, so every seeded row
                // carries a null token in S_MANDANTTOKEN.
                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                // Type, ZeitBis and ZeitVon are the only required columns here besides the key and
                // LastChange. An insert that leaves any of them null is rejected by the NOT NULL
                // constraint.
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // VoreinstellungAktion is optional plain text. The model declares no link from it
                // to DBBuchungAktionModel, so the database does not check its value against that
                // table.
                b.Property<string>("VoreinstellungAktion")
                    .HasColumnType("TEXT");

                b.Property<string>("ZeitBis")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("ZeitVon")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // ID is the primary key, so two rows can never share one Guid. The same holds for
                // every HasKey("Id") below.
                b.HasKey("Id");

                b.ToTable("TAB_AUTOMATIKMODUS");
            });

            // DBBuchungAktionModel holds named booking actions with display text, icon, categories
            // and ordering. Its six seed rows are inserted with fixed Guids, and the
            // DBBuchungslogikFolgeaktionModel seed refers to one of them by value.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // AnzeigeName and Name are both required. In every seed row they hold the same
                // text, but nothing in the model ties them together.
                b.Property<string>("AnzeigeName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Only the Kommen seed row sets BuchungslogikStandardaktionType, to "1". The other
                // five leave it null, so code that reads it has to cope with a missing value.
                b.Property<string>("BuchungslogikStandardaktionType")
                    .HasColumnType("TEXT");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // IconId is optional. Each seed row sets an identifier starting with "action_".
                b.Property<string>("IconId")
                    .HasColumnType("TEXT");

                // Kategorie holds several categories in one required text column, separated by
                // semicolons. Each seed row lists its own group followed by WildcardCategory, for
                // example "Pause;WildcardCategory", so testing for one category means splitting
                // the string rather than comparing it whole.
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

                // Sortierung gives the seed rows one running order from 1 to 6. SortierungSpalte
                // and SortierungZeile place the same rows on a grid two columns wide and three
                // rows high. Kommen is at column 1, row 1 and Gehen at column 2, row 1, down to
                // Dienstgangende at column 1, row 3 and Dienstgangbeginn at column 2, row 3.
                b.Property<int>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungSpalte")
                    .HasColumnType("INTEGER");

                b.Property<int>("SortierungZeile")
                    .HasColumnType("INTEGER");

                // Type is required text. The six seed rows use six distinct numeric strings, so
                // comparing them with integers needs a conversion, and text ordering differs from
                // numeric ordering: "16" sorts before "2".
                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGAKTIONEN");

                // HasData here records the seed state after this migration. Editing these values
                // in BuildTargetModel alone does not touch the database, since only Up and Down
                // issue statements. The Kommen Id must stay equal to the RefIdBuchungAktion seeded
                // for DBBuchungslogikFolgeaktionModel, which links the two by value only.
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

            // DBBuchungLookupValueModel refers to a DBBuchungValueModel row through
            // RefIdBuchungValue, a plain Guid column. No relationship is declared for it, so
            // deleting the referenced row leaves these rows in place and nothing checks that the
            // Guid exists.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungLookupValueModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Key and Kategorien are required, while DisplayValue may be null. Code that shows
                // an entry therefore needs something to fall back on when DisplayValue is absent.
                b.Property<string>("DisplayValue")
                    .HasColumnType("TEXT");

                // GiltBisDate and GiltVonDate are nullable DateTimeOffset values stored as TEXT,
                // so a row can lack either bound. The database does not check that GiltVonDate
                // comes before GiltBisDate.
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

                // Sortierung is nullable here, unlike in DBBuchungAktionModel, so any ordering by
                // it has to place rows without a value somewhere.
                b.Property<int?>("Sortierung")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGLOOKUPVALUES");
            });

            // DBBuchungValueModel rows belong to a booking action through RefIdBuchungAktion,
            // again linked by value only. AnzeigeName, DefaultValue, Name, ScanOption and Use are
            // required, while InputControl, Sortierung and both validation fields may be null.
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

                b.Property<Guid>("RefIdBuchungAktion")
                    .HasColumnType("TEXT");

                // ScanOption and Use are required text with no further constraint, so the database
                // accepts any string, including an empty one, as long as it is not null.
                b.Property<string>("ScanOption")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<int?>("Sortierung")
                    .HasColumnType("INTEGER");

                b.Property<string>("Use")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // ValidationErrorMsg and ValidationRegEx are independent nullable columns. Nothing
                // in the model requires a message when a pattern is set, or checks that the
                // pattern compiles.
                b.Property<string>("ValidationErrorMsg")
                    .HasColumnType("TEXT");

                b.Property<string>("ValidationRegEx")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_BUCHUNGVALUES");
            });

            // DBBuchungslogikFolgeaktionModel names a required Folgeaktion for the action
            // referenced by RefIdBuchungAktion, plus optional FolgeaktionenUnerwartet text. The
            // model declares no index or uniqueness on RefIdBuchungAktion, so one action may have
            // several rows.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungslogikFolgeaktionModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Folgeaktion holds an action's Name as text, such as "Gehen" in the seed below,
                // rather than its Guid. Renaming a DBBuchungAktionModel row therefore does not
                // update it.
                b.Property<string>("Folgeaktion")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("FolgeaktionenUnerwartet")
                    .HasColumnType("TEXT");

                // LastBookingMaxAgeMinutes is a required integer counted in minutes. The seed row
                // sets 720, which is 12 hours (720 / 60).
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

                // The only seed row points at the Kommen action's Guid and names Gehen as its
                // Folgeaktion. Keep it in step with the DBBuchungAktionModel seed whenever either
                // is changed.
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

            // DBHardwareParameterModel is the table this migration alters. Its single seed row
            // carries the Guid that Up's UpdateData targets.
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

                // The three brightness values and BarcodeMode are non-nullable integers without a
                // database default, so an insert writes whatever the entity holds, including 0.
                b.Property<int>("DisplayBrightnessCommon")
                    .HasColumnType("INTEGER");

                b.Property<int>("DisplayBrightnessHome")
                    .HasColumnType("INTEGER");

                b.Property<int>("DisplayBrightnessOffset")
                    .HasColumnType("INTEGER");

                // FingerprintMatchScoreMinimum pairs ValueGeneratedOnAdd with a database default
                // of 40. On insert, EF Core leaves the column out while the property still holds
                // 0, the int default, so the database stores 40. A new row with an explicit
                // minimum of 0 therefore ends up with 40, while updates to existing rows send the
                // value as set.
                b.Property<int>("FingerprintMatchScoreMinimum")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER")
                    .HasDefaultValue(40);

                // FingerprintSensorDeviceParameters is free, optional text. The database does not
                // check its structure.
                b.Property<string>("FingerprintSensorDeviceParameters")
                    .HasColumnType("TEXT");

                // KeyBeep and KeyRepeat are required integers. The seed row stores them exactly as
                // given, including the negative KeyBeep value, since no range constraint exists.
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

                b.ToTable("TAB_HARDWAREPARAMETER", (string)null);

                // The seed row lists FingerprintMatchScoreMinimum = 40, the same value Up writes.
                // After Up, the database and this model therefore agree for that row. Changing one
                // without the other would make them differ.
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

            // DBIdentmediumModel stores required Data text and an integer Type per row. The index
            // on RefIdMitarbeiter is not unique, so one RefIdMitarbeiter value may own several
            // rows, and the index only speeds lookups by that column.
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

                b.HasIndex("RefIdMitarbeiter")
                    .HasDatabaseName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                b.ToTable("TAB_IDENTMEDIUM");
            });

            // DBLastEventModel keeps one row per identity token and token type, enforced by the
            // unique index below. BuchungTyp is an integer, while BuchungaktionName is optional
            // text.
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

                // The NOCASE collation compares ASCII letters without regard to case. The unique
                // index below uses it, so "ab12" and "AB12" with the same IdentityTokenType count
                // as duplicates, and inserting the second fails.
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

                // Zeitstempel is a required DateTimeOffset stored as TEXT, so the offset is kept
                // with each value.
                b.Property<DateTimeOffset>("Zeitstempel")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // The index spans both columns, so the same IdentityToken may appear once per
                // IdentityTokenType. Updating an existing pair therefore works, but adding a
                // second row for it does not.
                b.HasIndex("IdentityToken", "IdentityTokenType")
                    .IsUnique()
                    .HasDatabaseName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                b.ToTable("TAB_LASTEVENTS");
            });

            // DBMessageModel requires Message and Type text per row, and both IsPermanent and
            // Sended are non-nullable. The bool is stored as INTEGER, and Sended is a DateTime
            // kept as TEXT.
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

                // This index is not unique, so any number of messages may share one
                // RefIdMitarbeiter value. It only speeds lookups by that column.
                b.HasIndex("RefIdMitarbeiter")
                    .HasDatabaseName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                b.ToTable("TAB_MESSAGES");
            });

            // Apart from the key, the audit columns and IsActive, every column in
            // DBMitarbeiterModel is optional text. A row can therefore exist without any name or
            // Personalnummer, and no index makes Personalnummer or PersonToken unique.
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

                // IsActive is a required bool stored as INTEGER. An insert that leaves it unset
                // writes false.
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

            // Each visual setting in DBUserInterfaceStyleParameterModel appears twice, as a
            // current value and a ...Default counterpart, and both are required. The seed rows
            // fill each pair with the same value, so after the current value is changed, the
            // paired Default column still holds the seeded one.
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

                // AnalogClockEnabled and its Default are required bools stored as INTEGER, like
                // IsActive above.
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

                // DeviceIdentityScope is required and also unique through the index below, so it
                // acts as a second key for looking up a style row.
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

                // Colours are plain required text. The seed values are hex strings such as
                // "#2196F3", but the database does not check their format.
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

                // The unique index allows one row per DeviceIdentityScope value. The two seed rows
                // use different scopes, so a third row reusing either one would be rejected.
                b.HasIndex("DeviceIdentityScope")
                    .IsUnique()
                    .HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                b.ToTable("TAB_USERINTERFACEPARAMETER", (string)null);

                // The two seed rows differ in DeviceIdentityScope, IconCollection,
                // ClockLargeColor, ListButtonTextColor, TextColor and TextStatusColor, and share
                // the remaining colours. Each row's IconCollection equals its DeviceIdentityScope.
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
        }
    }
}
