using System;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20260323085848_AddBuchungLookupValuesParentLookup")]
    partial class AddBuchungLookupValuesParentLookup
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This records the EF Core tooling version that produced the model; the model diff for
            // the next migration is computed against this snapshot.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.23");

            // The automatic-mode table has no seed rows, so a fresh database starts with no time
            // windows configured.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBAutomatikmodusModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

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

                    // Type, ZeitVon and ZeitBis are required, while VoreinstellungAktion may be
                    // null, so a time window can exist without a preset action.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("VoreinstellungAktion")
                        .HasColumnType("TEXT");

                    // The times are stored as plain strings rather than as date types, so the
                    // format of ZeitVon and ZeitBis is fixed by whatever writes them and is not
                    // checked by the database.
                    b.Property<string>("ZeitBis")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZeitVon")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_AUTOMATIKMODUS", (string)null);
                });

            // Booking actions are seeded with fixed Guids, so later migrations can update or
            // delete exactly these rows, and a changed Guid would be treated as a delete plus an
            // insert.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nullable; only actions that take part in the default booking logic need a
                    // value here.
                    b.Property<string>("BuchungslogikStandardaktionType")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    // Kategorie holds several categories separated by semicolons in a single
                    // column, for example "KommenGehen;WildcardCategory" places Kommen in two
                    // categories.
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

                    // Sortierung gives the overall order, while SortierungSpalte and
                    // SortierungZeile place the button in a grid. For example, Pausenbeginn is
                    // number 3 overall, at column 1, row 2.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is stored as text but holds numbers. The seeded values 1, 2, 4, 8, 16
                    // and 32 are distinct powers of two.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGAKTIONEN", (string)null);

                    // Any change to these seed values makes the next migration emit UpdateData
                    // statements, which overwrite edits made on the device to the same rows.
                    b.HasData(
                        new
                        {
                            Id = new Guid("cde66b11-57ef-4eab-9edf-98ea28750113"),
                            AnzeigeName = "Kommen",
                            Comment = "1",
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

            // ParentLookupKeys and ParentLookupName are the two nullable columns added by this
            // migration; the rest of this entity is unchanged.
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

                    // GiltVonDate and GiltBisDate are both optional, so a lookup value may have no
                    // start or no end to its validity.
                    b.Property<DateTimeOffset?>("GiltBisDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("GiltVonDate")
                        .HasColumnType("TEXT");

                    // Kategorien and Key are the only required strings, so a lookup row can be
                    // inserted without a DisplayValue or a Sortierung.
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

                    b.Property<string>("ParentLookupKeys")
                        .HasColumnType("TEXT");

                    b.Property<string>("ParentLookupName")
                        .HasColumnType("TEXT");

                    // This is a Guid column only, with no foreign key declared, so the database
                    // does not check that the referenced booking value exists.
                    b.Property<Guid>("RefIdBuchungValue")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGLOOKUPVALUES", (string)null);
                });

            // Booking values refer to their action through RefIdBuchungAktion, which has no
            // foreign key or index, so deleting an action leaves its values in place.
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

                    // ScanOption and Use are required strings, so every insert must set both even
                    // when the value has no input control.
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

                    b.Property<string>("ValidationRegEx")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_BUCHUNGVALUES", (string)null);
                });

            // Like the other Ref columns, RefIdBuchungAktion here has no foreign key, so the seed
            // row below depends only on the Kommen action keeping its Guid.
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

                    // This is a plain minute count; the seed value of 720 equals 12 hours.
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

                    b.ToTable("TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN", (string)null);

                    // The single seed row links the Kommen action, with the Guid beginning
                    // cde66b11, to the follow-up action Gehen.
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

            // Hardware parameters are seeded as one row with a fixed Guid, so a fresh database
            // always starts with a complete set of hardware settings.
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

                    // The database default of 40 applies only when an insert leaves the column
                    // out. ValueGeneratedOnAdd means EF will omit it when the CLR value is 0, so a
                    // deliberate 0 is stored as 40.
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

                    b.ToTable("TAB_HARDWAREPARAMETER", (string)null);

                    // KeyBeep is seeded as -1 and KeyRepeat as 4000; these values are stored as
                    // given and are not range-checked here.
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

                    // The non-unique index allows one employee to have several ident media, and it
                    // speeds up lookups by employee.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM", (string)null);
                });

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

                    // NOCASE collation makes comparisons and the unique index below ignore ASCII
                    // case, so tokens that differ only in letter case count as duplicates.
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

                    // This is stored as ISO text with an offset. Ordering by this column in SQLite
                    // compares strings, which gives the right order only when the offsets are the
                    // same.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // There is at most one last event per token and token type. Writers must
                    // update the existing row, because a second insert for the same pair fails.
                    b.HasIndex("IdentityToken", "IdentityTokenType")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE");

                    b.ToTable("TAB_LASTEVENTS", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The bool is stored as INTEGER 0/1, which is how SQLite stores booleans
                    // through EF Core.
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

                    // This is a non-unique index, so one employee can have any number of messages.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasDatabaseName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES", (string)null);
                });

            // Every column except Id and the audit fields is nullable, so an employee row can be
            // created with only an Id.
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

                    b.Property<string>("Personalnummer")
                        .HasColumnType("TEXT");

                    b.Property<string>("Titel")
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MITARBEITER", (string)null);
                });

            // Each colour is stored as a current/Default pair, so the current value can be changed
            // and later restored from its Default column.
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

                    // The unique index means each device identity scope has exactly one style row.
                    // Seeding another row with an existing scope breaks the migration.
                    b.HasIndex("DeviceIdentityScope")
                        .IsUnique()
                        .HasDatabaseName("UQ_TAB_USERINTERFACEPARAMETER_DEVICEIDENTITYSCOPE");

                    b.ToTable("TAB_USERINTERFACEPARAMETER", (string)null);

                    // The two seed rows differ only in scope, icon collection and some colours;
                    // for each row, the current and Default values start out equal.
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
#pragma warning restore 612, 618
        }
    }
}
