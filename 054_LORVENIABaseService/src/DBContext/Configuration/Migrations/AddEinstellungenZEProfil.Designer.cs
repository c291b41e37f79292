using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class AddEinstellungenZEProfil : Migration
    {
        /// <summary>
        /// This method rebuilds the full model snapshot as it stood after this migration. EF Core
        /// compares it against later models to compute the next schema difference, so it has to
        /// describe the schema exactly as it was at this point.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The product version annotation records which EF Core tooling produced this snapshot.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.14");

            // Entities are addressed by type-name string rather than by CLR type, so the snapshot
            // keeps working when the model classes later change.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Every table uses a Guid key stored as TEXT in a column named ID, with
                    // ValueGeneratedOnAdd. EF Core creates the Guid on the client when none is
                    // given. Seed rows always pass a fixed Guid so that later migrations can match
                    // them.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are stored as text for every setting, whatever the
                    // setting's kind. Numeric defaults such as "5", "0" and "7" are strings that
                    // callers parse themselves, and ";" is a literal separator character.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // LastChange, LastModifier, MandantToken and Comment repeat on every entity
                    // with the same S_ column names. LastModifier is the only one of them marked
                    // required.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier is required, so every insert, including seed data, must name a
                    // modifier. The seeds use a per-table marker string for this.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name has no unique index, so nothing at the database level prevents
                    // duplicate setting names. Lookups by name would then see more than one row.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Scope is stored as a plain integer. The seeded rows use 0, 1 and 2.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Some tables are mapped with ToTable(name) and others with ToTable(name,
                    // (string)null). Both forms map to the same table name.
                    b.ToTable("TAB_EINSTELLUNG");

                    // Each setting row carries both a current value and a default: IsEnabled
                    // against DefaultIsEnabled, and Wert against DefaultWert. In every seeded row,
                    // IsEnabled equals DefaultIsEnabled and Wert is left null, even where
                    // DefaultWert is set. Code reading the effective value has to fall back to
                    // DefaultWert when Wert is null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("23976042-9aa7-4f9a-854d-b469afe1b0e0"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 10, 20, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "Sprachausgabe",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("7a6a5641-a1b7-46e9-8478-df7fb4da5856"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 12, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SysLogPermanent",
                            Scope = 0
                        },
                        new
                        {
                            Id = new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingWildcard",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingRepeatedWarning",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("2a45cb93-2d5d-424b-bbee-24109c1cd0fd"),
                            DefaultIsEnabled = true,
                            DefaultWert = "5",
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 6, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingOkSeconds",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("a6df500f-133a-492e-81ea-910cb24b025c"),
                            DefaultIsEnabled = false,
                            DefaultWert = "5",
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 6, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingRepeatedPreventSeconds",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("bab59299-8570-4868-85f7-dc6b96bf1ac3"),
                            DefaultIsEnabled = false,
                            DefaultWert = "WildcardCategory",
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 9, 28, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "BookingWildcardCategory",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 8, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "BerechtigungsManagementActive",
                            Scope = 2
                        },
                        new
                        {
                            Id = new Guid("dff79194-a504-499b-bfcf-c2d9b03ddc7f"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2022, 4, 19, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "UpdateZEProfileByNotification",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("128356d2-4a60-4be5-80b7-7dad8e886d00"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "UpdateZKProfileByNotification",
                            Scope = 2
                        },
                        new
                        {
                            Id = new Guid("5e13448d-8bf7-42d0-a7be-79e86f2791db"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2022, 12, 6, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "UpdateEventsByNotification",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("98ed64b2-dd21-4f60-a181-bb9eee37eb64"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2023, 1, 19, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "AutoSendSystemreport",
                            Scope = 0
                        },
                        new
                        {
                            Id = new Guid("e94d2bca-c281-4150-b1d1-7e7a6486dc7b"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2023, 3, 8, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "ServerZeitzone",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("af933414-2a23-4ec4-a53c-cf478797b8be"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2023, 11, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "BookingAutoOk",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("9e6cb1cd-7339-4716-aa13-9fe159c1985c"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2024, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "BookingDisplayAccountInfoOnConfirm",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("f9f1e051-872a-46e5-b2fc-d9c0dbe281ce"),
                            DefaultIsEnabled = true,
                            DefaultWert = ";",
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2024, 11, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "BookingEventValueSeparator",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("6e66277d-4318-4d13-af51-12492596410f"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 3, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "DisableBeep",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("34cac67f-fe52-4028-b97f-a8875caaba8c"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "DisplayLanguage",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("04929ecd-8dab-4aec-85fb-9b48004d7746"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "HomeDisplayMessage",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("e13960c3-59cf-4048-9677-db87b117da6a"),
                            DefaultIsEnabled = true,
                            DefaultWert = "0",
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "PinIdentifikationMinLength",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("b8f3c77b-8ae3-43fa-9254-0239a85dcb5f"),
                            DefaultIsEnabled = true,
                            DefaultWert = "7",
                            IsEnabled = true,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 6, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "PinIdentifikationMaxLength",
                            Scope = 1
                        });
                });

            // Settings for card writing are held in this entity. CardWriteType, ValidityType and
            // the retry count are plain integers with no range constraint.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // HasChanges is nullable, so null, false and true are three distinct states
                    // and must not be read as a plain flag.
                    b.Property<bool?>("HasChanges")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // ValidityDuration is a nullable TimeSpan stored as TEXT. The seeded row sets
                    // it to one day (TimeSpan(1,0,0,0,0)).
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    // WriteRetryCount is not constrained, so zero or negative values are accepted
                    // by the database.
                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // A single default card-writing row is seeded with three write retries.
                    // HasChanges is not set, so it stays null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                            CardWriteType = 0,
                            LastChange = new DateTime(2021, 9, 22, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "DordalixEinstellungenSeedData",
                            ValidityDuration = new TimeSpan(1, 0, 0, 0, 0),
                            ValidityType = 0,
                            WriteRetryCount = 3
                        });
                });

            // This table has no seed rows. MNC is required, while CountryCode may be null.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("CountryCode")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("MNC")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MOBILFUNK_MCC_MNC", (string)null);
                });

            // Password status has no seed rows, so the table starts empty until the application
            // writes its first row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBPasswortStatusModel", b =>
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
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // LastResetAdmin is a non-nullable DateTimeOffset. A row cannot exist without
                    // a reset timestamp.
                    b.Property<DateTimeOffset>("LastResetAdmin")
                        .HasColumnType("TEXT");

                    b.Property<bool>("LastResetAdminSuccess")
                        .HasColumnType("INTEGER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    b.ToTable("TAB_PASSWORTSTATUS", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBProfilSignierungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("Key")
                        .HasColumnType("TEXT")
                        .HasColumnName("KEY");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastKeySource is capped at 512 characters. SQLite does not enforce declared
                    // TEXT lengths, so this limit acts only as model metadata.
                    b.Property<string>("LastKeySource")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTKEYSOURCE");

                    b.Property<DateTimeOffset>("LastKeyUpdate")
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTKEYUPDATE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Mode and Scope are mapped to explicit upper-case column names, unlike the
                    // integer columns in TAB_EINSTELLUNG, which keep their property names.
                    b.Property<int>("Mode")
                        .HasColumnType("INTEGER")
                        .HasColumnName("MODE");

                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SCOPE");

                    b.HasKey("Id");

                    b.ToTable("TAB_PROFILSIGNIERUNG", (string)null);

                    // Two signing rows are seeded, one per Scope (1 and 2), each with its own
                    // Mode. The table has no unique constraint on Scope, so the one-row-per-scope
                    // rule exists only in this seed.
                    b.HasData(
                        new
                        {
                            Id = new Guid("52c5b7ab-a067-43c0-a200-0530258064f9"),
                            LastChange = new DateTime(2025, 2, 27, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastKeyUpdate = new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)),
                            LastModifier = "ProfilSignierungSeedData",
                            Mode = 0,
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("7fe9c2e2-fae1-4e0e-9d85-726fa3c5a56a"),
                            LastChange = new DateTime(2025, 2, 27, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastKeyUpdate = new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)),
                            LastModifier = "ProfilSignierungSeedData",
                            Mode = 1,
                            Scope = 2
                        });
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // HoursMinutes is a full DateTimeOffset. The seeded row uses a fixed date with
                    // a +1 hour offset, so only the time-of-day part of the value carries meaning
                    // for the reboot.
                    b.Property<DateTimeOffset?>("HoursMinutes")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN");

                    // The single WeeklyReboot row ships disabled. DayOfWeekSetting 0 and
                    // HoursMinutes are filled in so that enabling the row needs no further values.
                    b.HasData(
                        new
                        {
                            Id = new Guid("0e9fb998-9205-4e4e-922f-e8ebccb164db"),
                            DayOfWeekSetting = 0,
                            HoursMinutes = new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)),
                            IsEnabled = false,
                            LastChange = new DateTime(2021, 12, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "RebootEinstellungenSeedData",
                            Name = "WeeklyReboot"
                        });
                });

            // Device registration has no seed rows. DeviceAuthSecret, MandantName and ServiceUrl
            // are required, so a row can only be written once all three are known. The two device
            // tokens may stay null.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // IdmMATToken is required but has the database default "", so rows inserted
                    // without it still pass the NOT NULL constraint. Like IsSystemSchedule, an
                    // empty string given by code is indistinguishable from the default.
                    b.Property<string>("IdmMATToken")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("");

                    b.Property<bool>("IsActive_DisabledSslCertificateValidation")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive_GetDataFromManagement")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive_SendDataHubEvent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // RegisterDeviceState is a plain integer with no constraint.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The 512-character cap on Days is likewise not enforced by SQLite.
                    b.Property<string>("Days")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS");

                    // The interval and the start time are kept as nullable long tick counts rather
                    // than TimeSpan, so SQLite stores them as INTEGER. A null value means the
                    // field is not set for that schedule.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // IsSystemSchedule has the database default false and is marked
                    // ValueGeneratedOnAdd. Because false is also the CLR default, EF Core treats
                    // an explicit false as unset and lets the database supply it. The stored
                    // result is the same either way.
                    b.Property<bool>("IsSystemSchedule")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISSYSTEMSCHEDULE");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // The 100-character cap on Name is not enforced by SQLite either, but the
                    // unique index below still applies to the full value.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // Name carries a unique index, so two schedules can never share a name.
                    // Inserting a second "SyncEvents", for example, fails at the database level.
                    // Code that looks up schedules by name relies on this.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE", (string)null);

                    // IntervalInTicks is stored as TimeSpan ticks of 100 ns. 36000000000 ticks is
                    // 3600 s, which is one hour. 100000000 ticks is 10 s, so SyncEvents runs every
                    // ten seconds while the other seeded schedules run hourly. StartTimeInTicks
                    // and Days are left null in every seeded row.
                    b.HasData(
                        new
                        {
                            Id = new Guid("38b754ca-b3c9-40bb-a9c8-3c2923d6b8ee"),
                            IntervalInTicks = 36000000000L,
                            IsSystemSchedule = false,
                            LastChange = new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ScheduleSeedData",
                            Name = "SyncZKProfile",
                            Type = 1
                        },
                        new
                        {
                            Id = new Guid("529d2268-267a-4d33-a461-4a50f3a0d35d"),
                            IntervalInTicks = 36000000000L,
                            IsSystemSchedule = false,
                            LastChange = new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ScheduleSeedData",
                            Name = "SyncZEProfile",
                            Type = 1
                        },
                        new
                        {
                            Id = new Guid("4a1e35a0-f792-4cc2-88f9-582571875de9"),
                            IntervalInTicks = 100000000L,
                            IsSystemSchedule = false,
                            LastChange = new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ScheduleSeedData",
                            Name = "SyncEvents",
                            Type = 1
                        },
                        new
                        {
                            Id = new Guid("4055cb0b-91a9-4e79-a861-a7f381bac779"),
                            IntervalInTicks = 36000000000L,
                            IsSystemSchedule = true,
                            LastChange = new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ScheduleSeedData",
                            Name = "SendHeartbeat",
                            Type = 1
                        },
                        new
                        {
                            Id = new Guid("b45fc296-5ebb-462d-93b9-070a9e80b34b"),
                            IntervalInTicks = 36000000000L,
                            IsSystemSchedule = true,
                            LastChange = new DateTime(2022, 4, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ScheduleSeedData",
                            Name = "CheckPasswordReset",
                            Type = 1
                        });
                });

            // The system table has no seed rows, and all of its name and location columns are
            // nullable.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DeviceNameTC")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceNameZT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("StandortTC")
                        .HasColumnType("TEXT");

                    b.Property<string>("StandortZT")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_SYSTEM");
                });

            // Transponder settings rows are seeded inactive and not marked as fallback.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFallback")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // TransponderTyp is a plain integer with no unique constraint. The seed keeps
                    // one row per value.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // The seeded Ids follow a pattern in which the last digit equals
                    // TransponderTyp (0, 1, 2, 4, 5, 6, 7; there is no 3). The conversion seed
                    // refers to these exact Ids, so changing one here without changing the
                    // matching RefIdTransponderEinstellungen breaks the foreign key when the seed
                    // is applied.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000000"),
                            Comment = "Allgemein",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Allgemein",
                            TransponderTyp = 0
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000001"),
                            Comment = "EM",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "EM",
                            TransponderTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Hitag",
                            TransponderTyp = 2
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000004"),
                            Comment = "V4050",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "V4050",
                            TransponderTyp = 4
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000005"),
                            Comment = "Legic",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Legic",
                            TransponderTyp = 5
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000006"),
                            Comment = "Mifare Classic",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare Classic",
                            TransponderTyp = 6
                        },
                        new
                        {
                            Id = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            Comment = "Mifare DESFire",
                            IsActive = false,
                            IsFallback = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderEinstellungenSeedData",
                            Name = "Mifare DESFire",
                            TransponderTyp = 7
                        });
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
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
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // OrderNr is not unique and has no index. Two conversions of the same
                    // transponder with equal OrderNr have no defined order at this level.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    // TransponderKonvertierungstypValue is a plain int with no nullability, so a
                    // conversion that takes no argument still stores a value. The seed uses 0 for
                    // the Hitag type 4 row.
                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index supports looking up conversions by their transponder settings row
                    // and backs the foreign key declared below.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Conversions are grouped per transponder settings row through
                    // RefIdTransponderEinstellungen and ordered within that group by OrderNr. For
                    // example, Hitag first applies type 4 (OrderNr 1) and then type 5 with value
                    // 10 (OrderNr 2). Desfire first applies type 1 with value 2 and then type 5
                    // with value 10. In each seeded Id, the last group matches the referenced
                    // settings row, and the first group is a running number.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000001-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag Nr. invers",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            TransponderKonvertierungstyp = 4,
                            TransponderKonvertierungstypValue = 0
                        },
                        new
                        {
                            Id = new Guid("00000002-bbbb-0000-0000-000000000002"),
                            Comment = "Hitag 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 2,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000002"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000004-bbbb-0000-0000-000000000006"),
                            Comment = "Mifare 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000006"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000005-bbbb-0000-0000-000000000007"),
                            Comment = "Desfire rechts abschneiden",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            TransponderKonvertierungstyp = 1,
                            TransponderKonvertierungstypValue = 2
                        },
                        new
                        {
                            Id = new Guid("00000006-bbbb-0000-0000-000000000007"),
                            Comment = "Desfire 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 2,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000007"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000007-bbbb-0000-0000-000000000005"),
                            Comment = "Legic 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000005"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        },
                        new
                        {
                            Id = new Guid("00000008-bbbb-0000-0000-000000000004"),
                            Comment = "V4050 10 Stellen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "TransponderKonvertierungenSeedData",
                            OrderNr = 1,
                            RefIdTransponderEinstellungen = new Guid("00000000-bbbb-0000-0000-000000000004"),
                            TransponderKonvertierungstyp = 5,
                            TransponderKonvertierungstypValue = 10
                        });
                });

            // A single encryption row is seeded with IsValnemexCryptUsed false and ValnemexCryptKey left
            // null.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsValnemexCryptUsed")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // The foreign key to the transponder settings is declared in a separate block after
            // every entity is defined, so both ends of the relation already exist when it is
            // wired. RefIdTransponderEinstellungen is required and deletes cascade. Removing a
            // transponder settings row therefore also removes all of its conversion rows,
            // including the seeded ones.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // WithMany() is called without a collection name, so the settings entity has
                    // no navigation back to its conversions. The relation can only be walked from
                    // the conversion side.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // The navigation property name must match the one given to HasOne above, or
                    // the snapshot no longer lines up with the model.
                    b.Navigation("DBTransponderEinstellungenModel");
                });
#pragma warning restore 612, 618
        }
    }
}
