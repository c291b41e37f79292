using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Base.Service.DBContext.Configuration;
namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class Add_TAB_FirmwareUpdateState : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.19");

            // Settings are name/value rows. The two enabled flags and IsRequired are non-nullable
            // bools, so a seed row has to state all three.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // The Guid key is stored as TEXT. ValueGeneratedOnAdd lets EF Core create a
                    // new Guid on insert when the key is still Guid.Empty; seed rows supply their
                    // own key.
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // Wert and DefaultWert are nullable text. Most seeded settings set only the
                    // enabled flags and leave both values null. The numeric ones, such as the
                    // booking seconds or PIN lengths, carry their number as a string, for example
                    // "5" or "7".
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier is required in every table. Seed rows fill it with the name of
                    // their seed source, which tells seeded rows apart from rows edited at
                    // runtime.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name is required but has no unique index here, so nothing at database level
                    // prevents two settings with the same name.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Scope is stored as a plain integer. The seeded settings use 0, 1 and 2.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG");

                    // EF Core tracks seed rows by their fixed Id. Changing any value in a row
                    // makes the next migration emit an UpdateData step for that row. Changing an
                    // Id emits a delete and an insert instead, which drops any edits made to that
                    // row at runtime. Seed values must be constants; a computed value such as
                    // DateTime.Now would differ on every build and produce a new migration each
                    // time.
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
                        },
                        new
                        {
                            Id = new Guid("a7ce48e7-dbe9-4462-8589-5f165d1a1f81"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2025, 6, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "PinIdentifikationPrimary",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("1fa05cd4-7f4c-4e7c-bc68-8c2df0eb1d18"),
                            DefaultIsEnabled = true,
                            DefaultWert = "https://firmware-host.example/id/IDM.Service",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2025, 9, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "FirmwareUpdateUrl",
                            Scope = 0,
                            Wert = "https://firmware-host.example/id/IDM.Service"
                        });
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Start and end are stored as plain text times, and the seed uses the "HH:mm"
                    // form, for example 22:00 to 23:59. Both columns are required, so every row
                    // needs a value even while auto update is disabled.
                    b.Property<string>("EndTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ENDTIMEAUTOUPDATE");

                    b.Property<string>("FeedNameAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FEEDNAMEAUTOUPDATE");

                    // With a database default and ValueGeneratedOnAdd, EF Core leaves this column
                    // out of the INSERT when the property holds the CLR default false, and SQLite
                    // then fills in the column default. The default is also false, so an inserted
                    // row reads back false either way. A value of true is written explicitly.
                    b.Property<bool>("IsEnabledAutoUpdate")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ISENABLEDAUTOUPDATE")
                        .HasDefaultValue(false);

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

                    b.Property<string>("StartTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("STARTTIMEAUTOUPDATE");

                    b.HasKey("Id");

                    // Passing (string)null selects no schema, the same as omitting it, so this
                    // table maps exactly like the entities that call ToTable with only a name.
                    b.ToTable("TAB_FIRMWAREUPDATE", (string)null);

                    // There is exactly one seeded firmware update row, and auto update is off in
                    // it. Code that reads this table can rely on that row existing once the
                    // migration has run.
                    b.HasData(
                        new
                        {
                            Id = new Guid("9be6e1ea-f88b-455c-ba44-d0936d549eda"),
                            EndTimeAutoUpdate = "23:59",
                            FeedNameAutoUpdate = "Stable",
                            IsEnabledAutoUpdate = false,
                            LastChange = new DateTime(2026, 9, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "FirmwareUpdateData",
                            StartTimeAutoUpdate = "22:00"
                        });
                });

            // This table is added by this migration. It has no seed rows, so it stays empty until
            // a result is written.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateStateModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // LastChange is stored as TEXT, and the DateTime kind is not kept in the
                    // column.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // DateTimeOffset is stored as TEXT including its UTC offset, so the same
                    // instant written with different offsets yields different strings.
                    b.Property<DateTimeOffset>("LastExecute")
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTEXECUTE");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Every stored result needs this flag. A bool column has no null state, so a
                    // row always records either success or failure.
                    b.Property<bool>("Success")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SUCCESS");

                    b.HasKey("Id");

                    // ToTable with a null schema maps the same as a name-only call. The table
                    // keeps the name the migration creates.
                    b.ToTable("TAB_FIRMWAREUPDATE_STATE", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Because the bool is nullable, the column has three states: true, false and
                    // null.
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

                    // A nullable TimeSpan is stored as TEXT. The seed value new
                    // TimeSpan(1,0,0,0,0) is one day.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    // The seed sets 3 for this count.
                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // Only one DORDALIX settings row is seeded, with write type 0 and validity type 0.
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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
                {
                    // This table is keyed by the MCC/MNC string, which is not generated, so the
                    // caller must supply it and it must be unique. The separate Id column is an
                    // ordinary nullable text column, not the key.
                    b.Property<string>("Mccmnc")
                        .HasColumnType("TEXT")
                        .HasColumnName("MCCMNC");

                    // Brand, the country columns and IsRegistrationFree have no explicit column
                    // type or name, so the SQLite provider's default mapping and the property name
                    // apply.
                    b.Property<string>("Brand");

                    b.Property<string>("Country_Code");

                    b.Property<string>("Country_Name");

                    b.Property<string>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<bool>("IsRegistrationFree");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Mccmnc");

                    // Unlike the other tables, this one has no LastChange or Comment column and no
                    // seed rows.
                    b.ToTable("TAB_MOBILFUNKMCCMNC");
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBPasswortStatusModel", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    // The admin reset time and its result are stored together in one row. No row
                    // is seeded, so readers must handle an empty table.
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
                    b.Property<System.Guid>("Id")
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

                    // HasMaxLength(512) goes into the model, but SQLite does not enforce text
                    // lengths, so longer values are still stored unless the code checks them.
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

                    b.Property<int>("Mode")
                        .HasColumnType("INTEGER")
                        .HasColumnName("MODE");

                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SCOPE");

                    b.HasKey("Id");

                    b.ToTable("TAB_PROFILSIGNIERUNG", (string)null);

                    // Two signing rows are seeded, one per scope (1 and 2), each with its own
                    // mode. Their key-update time is a fixed early timestamp with an offset of
                    // +01:00, so any real update sorts after it.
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
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // A nullable DateTimeOffset is stored as TEXT. The seed fills it with a fixed
                    // timestamp at offset +01:00 rather than leaving it null.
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

                    // The weekly reboot row is seeded disabled, with day setting 0.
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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The device secret, mandant name and service URL are required, but no
                    // registration row is seeded. The row must be created at runtime with all
                    // three set.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The column is required but has a database default. When the property holds
                    // its CLR default on insert, EF Core omits the column and SQLite supplies the
                    // default, so a new registration row can be saved without setting this token.
                    b.Property<string>("IdmMATToken")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("");

                    // These three feature switches are non-nullable bools without a database
                    // default, so every insert must write them explicitly.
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

                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The controller and recording device tokens are nullable, so a registered
                    // device may have only one of them.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE", (string)null);
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // As with the key source, SQLite does not enforce the 512 limit. It is kept
                    // only in the model.
                    b.Property<string>("Days")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS");

                    // TimeSpan ticks are 100 ns each, so 36000000000 ticks is 3600 s, or one hour,
                    // and 100000000 ticks is 10 s. The column is nullable, so a schedule can omit
                    // an interval.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // Same sentinel rule as the other defaulted flags: false is left to the
                    // database default and true is written. Seed rows that set true store true.
                    b.Property<bool>("IsSystemSchedule")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ISSYSTEMSCHEDULE")
                        .HasDefaultValue(false);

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

                    // The 100-character limit is not enforced by SQLite either. Uniqueness,
                    // however, is enforced through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // Nullable like the interval, and also counted in 100 ns ticks. None of the
                    // seed rows sets a start time.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // The unique index makes SQLite reject a second schedule with the same Name,
                    // so inserts fail on duplicate names. Seeded names must stay distinct across
                    // the seed list and any rows added at runtime.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE", (string)null);

                    // Three sync schedules and two system schedules are seeded. Heartbeat and
                    // password-reset checks carry the system flag, the syncs do not. The profile
                    // syncs, heartbeat and reset check run hourly, and the event sync runs every
                    // 10 s.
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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Names and locations are kept separately for the TC and ZT device sides, and
                    // all of them are nullable. No system row is seeded.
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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    // TransponderTyp is stored as its integer value. Conversion rows refer to the
                    // setting row by Id, not by this number.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // In these seed Ids the last segment matches TransponderTyp: 0, 1, 2, 4, 5, 6
                    // and 7 are seeded, and 3 has no row. Every type starts inactive and without
                    // fallback.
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
                    b.Property<System.Guid>("Id")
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

                    // In the seed, OrderNr starts at 1 for each parent setting, and a setting with
                    // two conversions has 1 and 2. New conversions for the same setting should
                    // continue that numbering.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // The conversion type and its parameter are stored as integers. In the seed,
                    // type 5 always comes with 10, which the seed comments describe as ten digits.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index on the foreign key speeds up loading a setting's conversions and
                    // the cascade delete. It is not unique, so one setting can own several
                    // conversions.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Each RefIdTransponderEinstellungen must equal the Id of a seeded transponder
                    // setting row, otherwise the required foreign key fails when seeding. In the
                    // seed Ids the last segment names the parent and the first segment numbers the
                    // conversion; for example 00000002-…-000000000002 is the second conversion of
                    // the setting whose Id ends in 2.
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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<System.Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // This flag has no database default, so it must be written on every insert.
                    // The seed writes false.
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

                    // The single encryption row is seeded unused with no key. ValnemexCryptKey is
                    // nullable, so it stays null until a key is set.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // Relationships are configured in a second Entity block for the same type, after all
            // entities have been declared. Both blocks describe one entity, so the foreign key
            // here applies to the properties declared above.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Cascade delete removes every conversion row of a transponder setting when
                    // that setting is deleted. Because the relationship is required, a conversion
                    // cannot exist without an existing parent Id.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DBTransponderEinstellungenModel");
                });
#pragma warning restore 612, 618
        }
    }
}
