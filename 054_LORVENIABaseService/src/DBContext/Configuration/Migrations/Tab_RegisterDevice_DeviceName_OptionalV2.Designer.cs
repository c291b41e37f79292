using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class Tab_RegisterDevice_DeviceName_OptionalV2 : Migration
    {
        #region Protected Methods

        /// <summary>
        /// Describes the complete model as it stands after this migration. EF Core compares the
        /// next model change against this snapshot to work out the next migration, so any edit here
        /// that does not match the entity classes makes the next migration contain spurious
        /// operations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The stored version string is only metadata for the tooling and does not change the
            // schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.25");

            // General settings table, one row per named setting. Name is required and IsEnabled
            // has a separate DefaultIsEnabled, so a setting can be put back to its seeded state
            // without another source for the default.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Guid keys are stored as TEXT in SQLite. ValueGeneratedOnAdd lets EF create
                    // the Guid on insert when it is left empty, but every seed row below sets its
                    // own fixed Id.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Non-nullable bools are stored as INTEGER 0 or 1. When a row leaves them out
                    // they become false, never NULL.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are nullable. Most seed rows set neither, so code that
                    // reads them as numbers must handle null.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // DateTime is stored as TEXT. Seed values use DateTimeKind.Unspecified, so any
                    // time zone is lost when they are read back.
                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    // LastModifier is the only required audit column, and every seed row in every
                    // table sets it.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Scope is a plain integer with no check in the database. The seeds use 0, 1
                    // and 2.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG");

                    // HasData keys each row by its Id. If you change a value here, the next
                    // migration emits an update for that row. If you change an Id, it emits a
                    // delete and an insert, so any row that points to the old Id loses its target.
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
                            Name = "UpdateProfileByNotification",
                            Scope = 0
                        });
                });

            // Card writing options, seeded as a single row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Nullable TimeSpan is stored as TEXT. Null is a valid value, separate from a
                    // zero duration.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // The single default row. WriteRetryCount is 3, and ValidityDuration is
                    // TimeSpan(1,0,0,0,0), which is one day (24 hours).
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

            // Lookup table of mobile network codes with no seed rows. MCC and MNC are TEXT, so
            // values with leading zeros keep those zeros.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("Country")
                        .HasColumnType("TEXT");

                    b.Property<string>("CountryCode")
                        .HasColumnType("TEXT");

                    b.Property<string>("IsoAlpha2")
                        .HasColumnType("TEXT");

                    b.Property<string>("IsoAlpha3")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("MCC")
                        .HasColumnType("TEXT");

                    b.Property<string>("MNC")
                        .HasColumnType("TEXT");

                    b.Property<string>("MobileBrandName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Network")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MOBILFUNKMCCMNC");
                });

            // Scheduled reboot settings.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Nullable, so a row can leave the day unset. The seed row uses 0.
                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // Only the time of day in HoursMinutes seems to carry meaning. The seed is
                    // midnight at offset +01:00 (new TimeSpan(0,1,0,0,0)), which is 23:00 UTC on
                    // the day before. Code that converts it to UTC or local time will therefore
                    // see a different hour than code that reads the wall-clock value.
                    b.Property<DateTimeOffset?>("HoursMinutes")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN");

                    // The reboot is seeded switched off (IsEnabled = false). The name
                    // "WeeklyReboot" is how code finds this row.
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

            // Device registration data, with no seed rows. DeviceAuthSecret, MandantName and
            // ServiceUrl are required, so a row cannot be saved until all three are known.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");
                    
                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // DeviceName has no IsRequired, so it maps to a nullable column and readers
                    // must allow null.
                    b.Property<string>("DeviceName")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive_GetDataFromManagement")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive_SendDataHubEvent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Registration state is an enum stored as its integer value. Reordering the
                    // enum changes what existing rows mean.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Both device tokens are optional, so a registered row may have neither, one
                    // or both.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // Sync and job schedules. Time values are stored as raw tick counts: 1 tick = 100 ns,
            // and 10,000,000 ticks = 1 second.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // SQLite does not enforce declared lengths. HasMaxLength(512) here, and 100 on
                    // Name, only hold if the application checks them.
                    b.Property<string>("Days")
                        .HasColumnName("DAYS")
                        .HasColumnType("TEXT")
                        .HasMaxLength(512);

                    b.Property<long?>("IntervalInTicks")
                        .HasColumnName("INTERVALINTICKS")
                        .HasColumnType("INTEGER");

                    // The database default is false, which is also the CLR default for bool. EF
                    // leaves a false value out of the INSERT and lets the database fill in the
                    // default. Because both are false, the result is the same either way.
                    b.Property<bool>("IsSystemSchedule")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ISSYSTEMSCHEDULE")
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false);

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasMaxLength(100);

                    // Nullable. All seed rows leave it null and set only IntervalInTicks.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnName("STARTTIMEINTICKS")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Type")
                        .HasColumnName("TYPE")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The unique index means that inserting a second schedule with an existing
                    // Name fails. Code can look up a schedule by name because the index guarantees
                    // at most one match.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE");

                    // Seed intervals: 36,000,000,000 ticks = 3,600 s = 1 hour, and 100,000,000
                    // ticks = 10 s. Only SendHeartbeat is marked as a system schedule.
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
                        });
                });

            // This table holds only the common audit columns and has no seed rows.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_SYSTEM");
                });

            // One row per card reader type. The seed Ids end in the TransponderTyp value, and
            // conversion rows point at these Ids, so do not renumber them.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // IsActive and IsFallback are independent flags. All seed rows start with both
                    // set to false.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFallback")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The seeded type values are 0, 1, 2, 4, 5, 6 and 7. They are not contiguous,
                    // so do not treat them as list positions.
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

            // Number conversion steps for a card reader type. Each row belongs to exactly one row
            // in TAB_TRANSPONDEREINSTELLUNGEN through RefIdTransponderEinstellungen.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // In the seeds, the steps of each reader type are numbered from 1. For
                    // example, Hitag has step 1 with type 4 and step 2 with type 5 and value 10.
                    // Any ordering by this column has to be done by the code that reads it,
                    // because the database does not order the rows.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    // The meaning of this value depends on the conversion type. Seed rows pair
                    // type 5 with 10 ("10 Stellen") and type 1 with 2.
                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Index on the foreign key, so loading all conversions for one reader type
                    // does not scan the whole table.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Every RefIdTransponderEinstellungen here must match a seeded reader Id
                    // above, or applying the seed violates the required foreign key.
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

            // Settings for the ValnemexCrypt option, seeded as one row with the option switched off and
            // no key.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsValnemexCryptUsed")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Nullable. The seed row leaves the key unset, so code must not assume a key
                    // exists just because the row exists.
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

            // RSA key settings, with no seed rows. Code has to handle the table being empty.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRsaKeyUsed")
                        .HasColumnType("INTEGER");

                    // A second flag, kept separate from IsRsaKeyUsed, so the two can be switched
                    // on or off independently.
                    b.Property<bool>("IsRsaKeyUsedZT")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
                });

            // The relationship is configured after all entities have been declared. WithMany() has
            // no navigation back from the reader type to its conversions.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // The relationship is required and uses cascade delete. Deleting a reader type
                    // row also deletes all of its conversion rows, and a conversion row cannot
                    // exist without a valid reference.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
        #endregion
    }
}
