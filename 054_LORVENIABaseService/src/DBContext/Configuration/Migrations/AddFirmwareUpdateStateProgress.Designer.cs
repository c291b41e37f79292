using System;
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class AddFirmwareUpdateStateProgress : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This method describes the full model as it stands after this migration. EF Core
            // diffs the next model change against it, so editing it by hand makes later migrations
            // add or drop the wrong things.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.28");

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DefaultIsEnabled and DefaultWert hold the seeded defaults next to the live
                    // IsEnabled and Wert, so a setting can be returned to its default without
                    // consulting the seed.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required on every table: every insert, including seeds, must name a modifier
                    // or SaveChanges fails.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Nullable on every table, and not set in any seed row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Scope is stored as a plain integer. The seeds use 0, 1 and 2, and nothing in
                    // the schema limits it to those values.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    // The key is a Guid stored as TEXT. There is no unique index on Name, so two
                    // settings with the same name can coexist.
                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG", (string)null);

                    // Seed rows carry fixed Ids and fixed LastChange values because HasData must
                    // be deterministic. Changing any value here, including a date, makes the next
                    // migration emit an update for that row, and changing an Id emits a delete
                    // plus an insert.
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
                            DefaultWert = "https://idm.example/id/IDM.Service",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2025, 9, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "FirmwareUpdateUrl",
                            Scope = 0,
                            Wert = "https://idm.example/id/IDM.Service"
                        });
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("EndTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ENDTIMEAUTOUPDATE");

                    b.Property<string>("FeedNameAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FEEDNAMEAUTOUPDATE");

                    // Because the column has a database default, EF Core omits this property from
                    // the INSERT when it holds the CLR default false and lets the database fill it
                    // in. A row inserted with false therefore gets the database default, which is
                    // also false, so the result is the same today. If the default is ever changed
                    // to true, explicitly inserted false values would silently become true.
                    b.Property<bool>("IsEnabledAutoUpdate")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISENABLEDAUTOUPDATE");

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

                    // Required text time paired with EndTimeAutoUpdate. With a non-nullable
                    // string, an empty or unparsable value is still accepted by the database.
                    b.Property<string>("StartTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("STARTTIMEAUTOUPDATE");

                    b.HasKey("Id");

                    b.ToTable("TAB_FIRMWAREUPDATE", (string)null);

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

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateStateModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable: a null value means no version is expected.
                    b.Property<string>("ExpectedVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("EXPECTEDVERSION");

                    // Pending and sent are separate flags. A state can therefore be pending but
                    // not yet sent, and both flags start false for a new row.
                    b.Property<bool>("FinalMessagePending")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGEPENDING");

                    b.Property<bool>("FinalMessageSent")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGESENT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // DateTimeOffset is stored as TEXT in SQLite, including its offset. Two
                    // instants that are equal but have different offsets do not produce identical
                    // text.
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

                    b.Property<bool>("Success")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SUCCESS");

                    b.HasKey("Id");

                    // No seed rows exist for this table, so it starts empty. Readers must handle
                    // the case where no update state row exists yet.
                    b.ToTable("TAB_FIRMWAREUPDATE_STATE", (string)null);
                });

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

                    // Nullable bool, so besides true and false a row can also have no value for
                    // this flag.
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

                    // Nullable TimeSpan stored as TEXT. Null means no duration is set, as distinct
                    // from a zero duration.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN", (string)null);

                    // One default row is seeded, with 3 write retries and a one-day validity.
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
                    // The mapping for this entity is built by a helper rather than written inline.
                    // A change to that helper changes what this snapshot describes.
                    BuildMobilfunkMccMncModel(b);
                });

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

                    b.Property<DateTimeOffset>("LastResetAdmin")
                        .HasColumnType("TEXT");

                    b.Property<bool>("LastResetAdminSuccess")
                        .HasColumnType("INTEGER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    // No seed rows exist for this table, so it starts empty.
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

                    // Nullable: both seeded rows start without a key.
                    b.Property<string>("Key")
                        .HasColumnType("TEXT")
                        .HasColumnName("KEY");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // SQLite does not enforce declared lengths on TEXT columns, so the limit of
                    // 512 only applies where EF Core or other providers check it, not in this
                    // database.
                    b.Property<string>("LastKeySource")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTKEYSOURCE");

                    // Stored as TEXT with its offset, like the other DateTimeOffset columns. Seed
                    // rows use a fixed constant so the snapshot does not change from one migration
                    // to the next.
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

                    // Nullable integer: a null value means no day is set. The seeded weekly reboot
                    // uses 0 and is disabled.
                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // Nullable DateTimeOffset stored as TEXT. Null means no reboot time is set.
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

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN", (string)null);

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
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required, but it has no database default. Inserting a registration without
                    // it fails at SaveChanges.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // With a database default and value generation on add, EF Core omits this
                    // column on insert whenever the property holds its CLR default (null), and the
                    // database default is stored instead. That default is what lets IsRequired
                    // hold for rows created without a token.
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

                    // No seed rows exist for this table, so it starts empty until a device is
                    // registered.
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

                    // The limit of 512 is not enforced by SQLite on a TEXT column. Longer values
                    // are stored unless they are checked before saving.
                    b.Property<string>("Days")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS");

                    // Nullable tick counts stored as INTEGER (64-bit). Null means no value is set.
                    // All seeded rows set only the interval and leave StartTimeInTicks null.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // Same rule as the auto-update flag: when the property holds false, it is left
                    // out of the INSERT and the database default applies. Changing the default to
                    // true would turn every explicitly non-system schedule into a system schedule
                    // on insert.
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

                    // The limit of 100 is not enforced by SQLite itself. Uniqueness of Name, on
                    // the other hand, is enforced through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // Start time in 100 ns ticks. It is null in every seeded schedule.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // The unique index makes a second schedule with the same Name fail on insert,
                    // so every seeded schedule name below must stay distinct, and callers that add
                    // schedules must expect a constraint violation on a duplicate.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE", (string)null);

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

                    // No seed rows exist for this table, so it starts empty.
                    b.ToTable("TAB_SYSTEM", (string)null);
                });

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

                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN", (string)null);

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

                    // Ordering key among the conversions of one parent. Nothing here prevents two
                    // conversions of the same parent from having the same number.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Index on the foreign key, so looking up the conversions of one transponder
                    // type and cascading deletes do not scan the whole table.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN", (string)null);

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
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Stored as INTEGER 0 or 1, as SQLite has no boolean type.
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

                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT", (string)null);

                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // The relationship is configured in a second block for this entity so that
                    // both ends are already defined when it is read. Required plus Cascade means
                    // deleting a transponder settings row also deletes every conversion row that
                    // references it. A conversion cannot be saved without an existing parent Id.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DBTransponderEinstellungenModel");
                });
        }
    }
}
