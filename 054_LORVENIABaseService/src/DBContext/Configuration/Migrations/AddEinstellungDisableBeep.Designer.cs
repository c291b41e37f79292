using System;
using System.Linq.Expressions;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class AddEinstellungDisableBeep : Migration
    {
        /// <summary>
        /// This snapshot is the full configuration model as it stands once this migration is
        /// applied. Entity Framework Core compares the next model change against it to decide which
        /// operations the following migration needs. Editing it by hand changes what gets generated
        /// next, not the database that already exists.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This records the Entity Framework Core tooling version that generated the snapshot.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.14");
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
            {
                // Guid keys are stored as TEXT in SQLite. ValueGeneratedOnAdd lets Entity
                // Framework create a new Guid on insert when Id is still empty. Seed rows always
                // set Id explicitly.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");
                
                // The S_ columns COMMENT, LASTCHANGE, LASTMODIFIER and MANDANTTOKEN recur on
                // almost every table in this model with the same names and types.
                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // SQLite has no boolean type, so bool properties are stored as INTEGER 0 or 1.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

                // DefaultWert and Wert are free TEXT. Numeric settings such as BookingOkSeconds
                // keep their number as a string, for example "5".
                b.Property<string>("DefaultWert")
                    .HasColumnType("TEXT");

                b.Property<bool>("IsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsRequired")
                    .HasColumnType("INTEGER");

                // DateTime values are stored as TEXT. The seed values use
                // DateTimeKind.Unspecified, so they are written without a zone.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // LastModifier is NOT NULL, and every seed row sets it, here to a seed-source
                // name.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTMODIFIER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                // Name is required. Unlike TAB_SCHEDULE, this table has no unique index on it, so
                // the database accepts duplicate setting names.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Scope is an int column. The seed rows use the values 0, 1 and 2.
                b.Property<int>("Scope")
                    .HasColumnType("INTEGER");

                b.Property<string>("Wert")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_EINSTELLUNG");

                // Seed rows are matched by their fixed Id. If an Id changes, the migration deletes
                // the old row and inserts a new one. If any other listed value changes, an update
                // operation is generated. A column left out of a row is seeded as null, or as the
                // CLR default for non-nullable types. For example, rows without DefaultWert get
                // null.
                b.HasData(
                    new {
                        Id = new Guid("23976042-9aa7-4f9a-854d-b469afe1b0e0"),
                        DefaultIsEnabled = false,
                        IsEnabled = false,
                        IsRequired = false,
                        LastChange = new DateTime(2021, 10, 20, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "EinstellungSeedData",
                        Name = "Sprachausgabe",
                        Scope = 1
                    },
                    new {
                        Id = new Guid("7a6a5641-a1b7-46e9-8478-df7fb4da5856"),
                        DefaultIsEnabled = false,
                        IsEnabled = false,
                        IsRequired = false,
                        LastChange = new DateTime(2021, 12, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "EinstellungSeedData",
                        Name = "SysLogPermanent",
                        Scope = 0
                    },
                    new {
                        Id = new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                        DefaultIsEnabled = true,
                        IsEnabled = true,
                        IsRequired = false,
                        LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "Initial",
                        Name = "BookingWildcard",
                        Scope = 1
                    },
                    new {
                        Id = new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"),
                        DefaultIsEnabled = true,
                        IsEnabled = true,
                        IsRequired = false,
                        LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "Initial",
                        Name = "BookingRepeatedWarning",
                        Scope = 1
                    },
                    new {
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
                    new {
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
                    new {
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
                    new { Id = new Guid("e8ec0528-fe8c-4960-b156-a1c2ffccdd28"), DefaultIsEnabled = false, 
                        IsEnabled = false, IsRequired = false, 
                        LastChange = new DateTime(2021, 8, 16, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EinstellungSeedData", 
                        Name = "BerechtigungsManagementActive", Scope = 2
                    },
                    new { Id = new Guid("dff79194-a504-499b-bfcf-c2d9b03ddc7f"), DefaultIsEnabled = true, 
                        IsEnabled = true, IsRequired = false, 
                        LastChange = new DateTime(2022, 4, 19, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EinstellungSeedData", 
                        Name = "UpdateZEProfileByNotification", Scope = 1
                    },
                    new { Id = new Guid("128356d2-4a60-4be5-80b7-7dad8e886d00"), DefaultIsEnabled = true, 
                        IsEnabled = true, IsRequired = false, 
                        LastChange = new DateTime(2025, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "UpdateZKProfileByNotification", Scope = 2
                    },
                    new { Id = new Guid("5e13448d-8bf7-42d0-a7be-79e86f2791db"), DefaultIsEnabled = true, 
                        IsEnabled = true, IsRequired = false, 
                        LastChange = new DateTime(2022, 12, 6, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "UpdateEventsByNotification", 
                        Scope = 1
                    },
                    new { Id = new Guid("98ed64b2-dd21-4f60-a181-bb9eee37eb64"), DefaultIsEnabled = true, 
                        IsEnabled = true, IsRequired = false, 
                        LastChange = new DateTime(2023, 1, 19, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "AutoSendSystemreport", 
                        Scope = 0
                    },
                    new { Id = new Guid("e94d2bca-c281-4150-b1d1-7e7a6486dc7b"), DefaultIsEnabled = false, 
                        IsEnabled = false, IsRequired = false, LastChange = new DateTime(2023, 3, 8, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "ServerZeitzone", Scope = 1
                    },
                    new { Id = new Guid("af933414-2a23-4ec4-a53c-cf478797b8be"), DefaultIsEnabled = false, 
                        IsEnabled = false, IsRequired = false, LastChange = new DateTime(2023, 11, 9, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "BookingAutoOk", Scope = 1
                    },
                    new { Id = new Guid("9e6cb1cd-7339-4716-aa13-9fe159c1985c"), DefaultIsEnabled = false, 
                        IsEnabled = false, IsRequired = false, LastChange = new DateTime(2024, 2, 12, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "BookingDisplayAccountInfoOnConfirm", Scope = 1
                    },
                    new { Id = new Guid("f9f1e051-872a-46e5-b2fc-d9c0dbe281ce"), DefaultIsEnabled = true, DefaultWert = ";", 
                        IsEnabled = true, IsRequired = false, LastChange = new DateTime(2024, 11, 13, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "BookingEventValueSeparator", Scope = 1
                    },
                    new { Id = new Guid("6e66277d-4318-4d13-af51-12492596410f"), DefaultIsEnabled = false, 
                        IsEnabled = false, IsRequired = false, LastChange = new DateTime(2025, 3, 12, 0, 0, 0, 0, DateTimeKind.Unspecified), 
                        LastModifier = "EinstellungSeedData", Name = "DisableBeep", Scope = 1
                    }
                );
            });

            // This table holds one row of card-writing settings.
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

                // HasChanges is nullable. The seed row leaves it null, which differs from false.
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

                // A nullable TimeSpan, stored as TEXT.
                b.Property<TimeSpan?>("ValidityDuration")
                    .HasColumnType("TEXT");

                b.Property<int>("ValidityType")
                    .HasColumnType("INTEGER");

                b.Property<int>("WriteRetryCount")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_KFSEINSTELLUNGEN");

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

            // Latitude and Longitude are mapped with the DateTime type and stored as TEXT. Code
            // reading them gets DateTime? values.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
            {
                // This table has no seed rows, so a fresh database starts with it empty.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");
                
                b.Property<string>("Apn")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("Created")
                    .HasColumnType("TEXT");

                // DeletedOn is nullable. Rows carry a deletion time rather than being removed, so
                // queries have to filter on it themselves.
                b.Property<DateTime?>("DeletedOn")
                    .HasColumnType("TEXT");

                b.Property<bool>("HandWritten")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("LastModified")
                    .HasColumnType("TEXT");

                // In this table LastModifier keeps its property name as the column name. It has no
                // S_ prefix, unlike the other tables.
                b.Property<string>("LastModifier")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("Latitude")
                    .HasColumnType("TEXT");

                b.Property<string>("Location")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("Longitude")
                    .HasColumnType("TEXT");

                // MandantToken is the only S_-mapped audit column in this table. Created and
                // LastModified have their own columns.
                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.Property<string>("Mcc")
                    .HasColumnType("TEXT");

                b.Property<string>("Mnc")
                    .HasColumnType("TEXT");

                b.Property<string>("Name")
                    .HasColumnType("TEXT");

                b.Property<string>("Operator")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("TAB_MobilfunkMccMnc");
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

                // LastResetAdmin is a non-nullable DateTimeOffset, so every row needs a value, and
                // the offset is kept in the TEXT.
                b.Property<DateTimeOffset>("LastResetAdmin")
                    .HasColumnType("TEXT");

                b.Property<bool>("LastResetAdminSuccess")
                    .HasColumnType("INTEGER");

                b.Property<string>("MandantToken")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_MANDANTTOKEN");

                b.HasKey("Id");

                // A null schema is passed because SQLite has no schemas.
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

                // The column is mapped explicitly to KEY, so renaming the property does not rename
                // the column.
                b.Property<string>("Key")
                    .HasColumnType("TEXT")
                    .HasColumnName("KEY");

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // SQLite does not enforce lengths on TEXT columns. The 512 limit exists only in
                // the model, for example for validation.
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

                // Mode and Scope are ints mapped to upper-case columns. The seeded pairs are (0,1)
                // and (1,2).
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
                        Scope = 1,
                    },
                    new
                    {
                        Id = new Guid("7fe9c2e2-fae1-4e0e-9d85-726fa3c5a56a"),
                        LastChange = new DateTime(2025, 2, 27, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastKeyUpdate = new DateTimeOffset(new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)),
                        LastModifier = "ProfilSignierungSeedData",
                        Mode = 1,
                        Scope = 2,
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

                // DayOfWeekSetting is nullable, so a row may have no day set. The seed row uses 0.
                b.Property<int?>("DayOfWeekSetting")
                    .HasColumnType("INTEGER");

                // HoursMinutes is stored as a full DateTimeOffset in TEXT, including its date and
                // offset.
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

                // This single row is seeded disabled. Its HoursMinutes is a DateTimeOffset with
                // offset +01:00 on a fixed date, and DayOfWeekSetting is 0.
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

                // DeviceAuthSecret, MandantName and ServiceUrl are NOT NULL without a default, so
                // inserting a registration row requires all three. No registration row is seeded.
                b.Property<string>("DeviceAuthSecret")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The column is required, but it has the empty string as its database default. An
                // insert that leaves the value null therefore stores "" instead of failing the NOT
                // NULL rule.
                b.Property<string>("IdmMATToken")
                    .IsRequired()
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasDefaultValue("");

                // These three flags are plain INTEGER columns with no database default. An insert
                // stores whatever the entity holds, false unless it is set.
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

                // RegisterDeviceState is stored as an int.
                b.Property<int>("RegisterDeviceState")
                    .HasColumnType("INTEGER");

                b.Property<string>("ServiceUrl")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // Both device tokens are nullable, unlike IdmMATToken.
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

                // Days is capped at 512 in the model only, for the same SQLite reason as
                // LASTKEYSOURCE.
                b.Property<string>("Days")
                    .HasMaxLength(512)
                    .HasColumnType("TEXT")
                    .HasColumnName("DAYS");

                // The interval and the start time are nullable tick counts. A schedule may carry
                // either one, both, or neither.
                b.Property<long?>("IntervalInTicks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("INTERVALINTICKS");

                // Because the database default is false, which is also the CLR default for bool,
                // an insert of false and an insert that omits the column both store false.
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

                // The 100-character cap applies in the model only. In the database, uniqueness is
                // the constraint that is actually enforced.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("TEXT");

                b.Property<long?>("StartTimeInTicks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("STARTTIMEINTICKS");

                // Type is an int. All seeded schedules use 1.
                b.Property<int>("Type")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TYPE");

                b.HasKey("Id");

                // Name is unique through I_TAB_SCHEDULE_NAME. Inserting a second schedule with an
                // existing name fails at the database, and the seed rows must keep distinct names
                // too.
                b.HasIndex("Name")
                    .IsUnique()
                    .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                b.ToTable("TAB_SCHEDULE", (string)null);

                // IntervalInTicks counts 100-nanosecond ticks. 36000000000 ticks is 3600 seconds,
                // so one hour. 100000000 ticks is 10 seconds, so SyncEvents runs far more often
                // than the other seeded schedules. StartTimeInTicks and Days are left null in
                // every seed row.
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

            // This table has no seed rows.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // The TC and ZT variants of the device name and location are separate nullable
                // columns.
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
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // IsActive and IsFallback are independent flags. Nothing in the database stops
                // several rows from being active or fallback at once.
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

                // TransponderTyp is stored as an int and is not unique at the database level.
                // Uniqueness in the seed holds only by the chosen rows.
                b.Property<int>("TransponderTyp")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                // The last group of each Id equals that row's TransponderTyp; for example,
                // 00000000-bbbb-0000-0000-000000000004 has TransponderTyp 4. No row exists for
                // type 3. Every seeded type starts with IsActive and IsFallback false.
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

                // OrderNr has no unique index, so the database does not stop two conversions of
                // one transponder type from sharing an order number.
                b.Property<int>("OrderNr")
                    .HasColumnType("INTEGER");

                // This is the foreign key to TAB_TRANSPONDEREINSTELLUNGEN. It is non-nullable, so
                // every conversion belongs to exactly one transponder type.
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");

                // Each conversion has a type and an int parameter. The seeds pair type 5 with the
                // value 10, type 4 with 0, and type 1 with 2.
                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");

                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // This index on the foreign key supports looking up the conversions of one
                // transponder type and the cascade delete.
                b.HasIndex("RefIdTransponderEinstellungen");

                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                // Each seeded RefIdTransponderEinstellungen is the Id of one of the seeded
                // transponder rows above, so removing one of those rows would break these seeds.
                // OrderNr numbers the conversions within one transponder type from 1 upward. Hitag
                // and the DESFire row each have steps 1 and 2, and the others have a single step
                // 1.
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

                // IsValnemexCryptUsed and ValnemexCryptKey are independent columns. A key may be stored
                // while the flag is false.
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

                // The seed row has IsValnemexCryptUsed false and leaves ValnemexCryptKey null.
                b.HasData(
                    new
                    {
                        Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                        IsValnemexCryptUsed = false,
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "VerschluesselungValnemexCryptSeedData"
                    });
            });

            // Relationships are configured in a second block for the same entity, after all
            // entities are defined. This keeps both ends of the relationship known when it is set
            // up.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // Each conversion row must point at an existing transponder settings row. Deleting
                // a transponder settings row also deletes all of its conversions through the
                // cascade. No navigation back from the settings row is configured.
                b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                    .WithMany()
                    .HasForeignKey("RefIdTransponderEinstellungen")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // This sets the navigation property name used for the settings row on each
                // conversion.
                b.Navigation("DBTransponderEinstellungenModel");
            });
#pragma warning restore 612, 618
        }
    }
}
