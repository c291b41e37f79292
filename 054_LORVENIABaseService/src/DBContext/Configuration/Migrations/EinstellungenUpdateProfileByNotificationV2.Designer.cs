using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class EinstellungenUpdateProfileByNotificationV2 : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This annotation records the EF Core version that produced the model. It takes no
            // part in the generated schema.
            modelBuilder
                 .HasAnnotation("ProductVersion", "6.0.36");

            // Rows in TAB_EINSTELLUNG are named switches. Each has a current state in
            // IsEnabled/Wert and a default in DefaultIsEnabled/DefaultWert, and the Scope value
            // groups settings. Name is required but has no unique index, so duplicate names are
            // not rejected here.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
            {
                // The Guid key is stored as TEXT because SQLite has no native uuid type.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Booleans map to SQLite INTEGER as 0 or 1.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<string>("DefaultWert")
                    .HasColumnType("TEXT");

                b.Property<bool>("IsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsRequired")
                    .HasColumnType("INTEGER");

                // The DateTime is stored as TEXT. Seed values use DateTimeKind.Unspecified, so no
                // time zone is attached.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // LastModifier is required in every table. Seed rows fill it with a marker string
                // naming their seed source.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                // MandantToken is nullable in every table, and no seed row sets it.
                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<int>("Scope")
                    .HasColumnType("INTEGER");

                b.Property<string>("Wert")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_EINSTELLUNG");

                // Seed rows are matched by their fixed Id. Changing an Id or a value here produces
                // delete and insert or update statements in the next migration, and those
                // statements overwrite values already stored on a device. Keep each Id stable and
                // each Name distinct.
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
                    });
                });

            // TAB_KFSEINSTELLUNGEN holds card-writing options in a single seeded row.
            // CardWriteType and ValidityType are stored as integers.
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

                // HasChanges is nullable, so null is possible in addition to true or false. The
                // seed leaves it null.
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

                // The nullable TimeSpan is stored as TEXT, and null is allowed.
                b.Property<TimeSpan?>("ValidityDuration")
                    .HasColumnType("TEXT");

                b.Property<int>("ValidityType")
                    .HasColumnType("INTEGER");

                b.Property<int>("WriteRetryCount")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_KFSEINSTELLUNGEN");

                // ValidityDuration is one day, built as TimeSpan(days, hours, minutes, seconds,
                // milliseconds). SQLite stores it as TEXT. A failed card write is tried again up
                // to WriteRetryCount times, here 3.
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

            // No seed data is defined for this table, so it starts empty. Mcc and Width are
            // integers, and the code columns are required text.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<string>("Code")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("CountryCode")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("CountryName")
                    .IsRequired()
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

                b.Property<int>("Mcc")
                    .HasColumnType("INTEGER");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<int>("Width")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_MOBILFUNK_MCCMNC");
            });

            // This table has no seed row. LastResetAdmin is a non-nullable DateTimeOffset stored
            // as TEXT.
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

                // Passing a null schema name maps the table into SQLite's default schema.
                b.ToTable("TAB_PASSWORTSTATUS", (string)null);
            });

            // Reboot settings are keyed by Name. Name is required but has no unique index.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // DayOfWeekSetting is nullable, and the seeded row sets it to 0.
                b.Property<int?>("DayOfWeekSetting")
                    .HasColumnType("INTEGER");

                // This is a nullable DateTimeOffset stored as TEXT together with its offset.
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

                // HoursMinutes keeps only a time of day. The date part is a fixed placeholder, and
                // the time is 00:00 at offset +01:00. The reboot is stored disabled, so the time
                // has no effect until IsEnabled is set.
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

            // TAB_REGISTERDEVICE has no seed row, so it stays empty until a device registers.
            // DeviceAuthSecret, MandantName and ServiceUrl are required and are never null once a
            // row exists.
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

                // The database fills in the empty string when an insert omits this value. Together
                // with IsRequired, the column is never null, but an empty value is possible.
                b.Property<string>("IdmMATToken")
                    .IsRequired()
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasDefaultValue("");

                // These IsActive_ flags are plain booleans with no database default, so every
                // insert must supply them.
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

                // RegisterDeviceState is stored as an integer.
                b.Property<int>("RegisterDeviceState")
                    .HasColumnType("INTEGER");

                b.Property<string>("ServiceUrl")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Both controller tokens are nullable, so a row may carry either token, both, or
                // neither.
                b.Property<string>("ZkmTuercontrollerToken")
                    .HasColumnType("TEXT");

                b.Property<string>("ZwmZeiterfassungsgeraetToken")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_REGISTERDEVICE", (string)null);
            });

            // TAB_SCHEDULE holds named periodic jobs. Type is stored as an integer, and every
            // seeded row uses 1.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Days is capped at 512 characters and Name at 100. SQLite itself does not enforce
                // these lengths, so they only matter to model validation and to other providers.
                b.Property<string>("Days")
                    .HasMaxLength(512)
                    .HasColumnType("TEXT")
                    .HasColumnName("DAYS");

                // The interval is a nullable long holding ticks, stored as INTEGER.
                b.Property<long?>("IntervalInTicks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("INTERVALINTICKS");

                // The database fills in false when an insert omits this column. Because the column
                // is generated on add, EF Core may not send a CLR false explicitly, and the stored
                // value then comes from this default.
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

                // Name is unique. Inserting a second schedule with an existing name fails at the
                // database, so a seeded schedule must be changed in place rather than added again.
                b.HasIndex("Name")
                    .IsUnique()
                    .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                b.ToTable("TAB_SCHEDULE", (string)null);

                // IntervalInTicks counts .NET ticks of 100 ns each. 36000000000 ticks is 3600
                // seconds, which is one hour, and 100000000 ticks is 10 seconds. StartTimeInTicks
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

            // TAB_SYSTEM has no seed row. Every column except the audit columns is nullable text.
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

            // Each transponder type row carries a fixed Id, and the conversion rows reference
            // those Ids. Changing an Id here requires the same change in every conversion seed
            // that points at it.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // All transponder types are seeded inactive, and none is seeded as the fallback.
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

                // TransponderTyp is stored as an integer. The seeded rows skip the value 3.
                b.Property<int>("TransponderTyp")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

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

            // Conversion steps are applied per transponder type. The step kind and its argument
            // are both stored as integers.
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

                b.Property<int>("OrderNr")
                    .HasColumnType("INTEGER");

                // This column is a required foreign key into TAB_TRANSPONDEREINSTELLUNGEN and is
                // stored as TEXT.
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");

                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");

                // The meaning of this value depends on TransponderKonvertierungstyp. Rows with
                // type 5 carry 10, and the type 4 row carries 0.
                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // This non-unique index on the foreign key column supports looking up all
                // conversions of one transponder type. It does not stop two rows from sharing the
                // same OrderNr.
                b.HasIndex("RefIdTransponderEinstellungen");

                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                // Each seeded conversion must name an existing TAB_TRANSPONDEREINSTELLUNGEN Id in
                // RefIdTransponderEinstellungen, or the required foreign key fails when the seed
                // is applied. Rows are grouped per transponder type by that reference, and OrderNr
                // numbers the steps within one group from 1 upward. For example, Hitag has step 1
                // with type 4 and step 2 with type 5 and value 10, while Mifare Classic has only
                // step 1. When adding a step, keep OrderNr unique within its group.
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

            // A single seeded row holds this setting. It is stored unused, and ValnemexCryptKey is left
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

                // The key is nullable TEXT, and no seed sets it.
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

            // No seed row is defined, so TAB_VERSCHLUESSELUNG_RSA starts empty. IsRsaKeyUsed and
            // IsRsaKeyUsedZT are independent flags.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                b.Property<bool>("IsRsaKeyUsed")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsRsaKeyUsedZT")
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

                // RsaKey is nullable TEXT.
                b.Property<string>("RsaKey")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
            });

            // The relationship is declared in its own Entity block after every entity's columns
            // are defined, so both ends exist when it is configured. Deleting a transponder-type
            // row also deletes every conversion row whose RefIdTransponderEinstellungen points at
            // it, because the delete behaviour is Cascade.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // WithMany is called without an inverse collection, so only the conversion side
                // has a navigation. IsRequired makes RefIdTransponderEinstellungen non-nullable.
                b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                    .WithMany()
                    .HasForeignKey("RefIdTransponderEinstellungen")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // The navigation lets queries reach the owning transponder type through Include.
                b.Navigation("DBTransponderEinstellungenModel");
            });
#pragma warning restore 612, 618
        }
    }
}
