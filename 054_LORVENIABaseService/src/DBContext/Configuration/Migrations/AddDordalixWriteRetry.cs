/*
 * Adds the non-null integer column WriteRetryCount to TAB_KFSEINSTELLUNGEN, gives the seeded row
 * there the value 3, and can drop the column again. The migrator runs Up or Down for this step in
 * id order with the other migrations of the same context. Up must finish AddColumn before
 * UpdateData, because the update writes the new column. BuildTargetModel describes the whole model
 * as it stands after this step: every entity's column mappings, keys, indexes and seed rows, plus
 * one relationship. The tooling compares it with the model of the next migration to work out later
 * schema and seed-data changes.
 */
using System;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// DbContext ties this migration to DevicecontrollerConfigurationDBContext, so it runs only
    /// with that context's migrations. The Migration id is written to the migrations history table
    /// and sorts this step among the others, so it must stay unique and unchanged once applied
    /// anywhere.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20220608064829_AddDordalixWriteRetry")]
    public class AddDordalixWriteRetry : Migration
    {
        /// <summary>
        /// Applies the change in two ordered steps. Rows that already exist first get the column
        /// default, and then the seeded row is raised to 3. Without the second step, that row would
        /// hold 0 while the model below says 3, and later diffs would not notice, because they
        /// compare models and never read the database.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A non-null column needs a default so the database can fill rows that already exist.
            // Every current row gets 0 here, including rows not created by seeding, and only the
            // seeded row is changed afterwards.
            migrationBuilder.AddColumn<int>(
                name: "WriteRetryCount",
                table: "TAB_KFSEINSTELLUNGEN",
                nullable: false,
                defaultValue: 0);

            // Finds the row only by its primary key and sets the one named column. The key and the
            // value 3 must match the HasData entry for TAB_KFSEINSTELLUNGEN in BuildTargetModel,
            // or the next model diff will emit another correction. Rows with other keys keep 0.
            migrationBuilder.UpdateData(
                table: "TAB_KFSEINSTELLUNGEN",
                keyColumn: "ID",
                keyValue: new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                columns: new[] { "WriteRetryCount" },
                values: new object[] { 3 });
        }

        /// <summary>
        /// Reverts Up by removing only the column. The seeded value needs no separate undo step,
        /// because it disappears with the column.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Discards the retry count of every row, including values edited after Up ran. Running
            // Up again restores 0 for all rows and 3 for the seeded row, not the edited values.
            migrationBuilder.DropColumn(
                name: "WriteRetryCount",
                table: "TAB_KFSEINSTELLUNGEN");
        }

        /// <summary>
        /// Records the model as it is once this migration is applied. When the next migration is
        /// added, its model is compared with this one, so the column settings and HasData rows here
        /// must match the entity configuration they came from, or the comparison emits spurious
        /// operations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Metadata kept with the model; it adds no schema operation.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // Settings table TAB_EINSTELLUNG, one row per named setting with an enabled flag and a
            // text value, each beside a default. Entities are addressed by full type-name strings,
            // so moving or renaming the model class makes the next diff see one entity dropped and
            // a new one added.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Guid key stored as TEXT in column ID. ValueGeneratedOnAdd lets new rows get
                    // a key when none is set, but each seed row must carry an explicit Id, because
                    // seeding matches rows across model versions by key.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Every entity in this model maps ID, S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER
                    // and S_MANDANTTOKEN with the same names and types. Comment is nullable text.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Booleans are stored in INTEGER columns as 0 or 1. In each seed row
                    // DefaultIsEnabled and IsEnabled have the same value.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are nullable text. Only three seeds set DefaultWert,
                    // two to "5" and one to WildcardCategory, and none sets Wert, so code reading
                    // Wert must handle null.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // DateTime is stored as TEXT. Seed values are fixed constants, because a value
                    // taken from the clock would change on every model build and make each later
                    // diff emit an update for every seeded row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // IsRequired makes the column NOT NULL. Every seed row in this model supplies
                    // LastModifier, and an insert without one fails at the database.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional. No seed row in this model sets it, so seeded rows hold null here.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required, but no unique index exists on this table, so duplicate names are
                    // not rejected by the database.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Plain integer with no range constraint in the model. The seeds use only 0, 1
                    // and 2.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EINSTELLUNG");

                    // Nine rows keyed by fixed Guids. If a later model changes a value here, the
                    // tooling emits UpdateData for that key, as Up does above. Removing an entry
                    // emits a delete, and a new Id emits an insert.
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

            // Settings table TAB_KFSEINSTELLUNGEN. It already contains WriteRetryCount, which is
            // the column Up adds.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Integer code with no range in the model. Both CardWriteType and ValidityType
                    // are 0 in the seed row.
                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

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

                    // Nullable TimeSpan stored as TEXT. The seed value new TimeSpan(1, 0, 0, 0, 0)
                    // is one day, zero hours, minutes, seconds and milliseconds.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    // Non-null integer. The seed gives 2000, and the model does not record a unit.
                    b.Property<int>("WriteFailedDelay")
                        .HasColumnType("INTEGER");

                    // Non-null INTEGER with no database default in the model. The default 0 in
                    // Up's AddColumn only fills rows that existed before the column was added.
                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // The single seed row uses the same Guid as the UpdateData in Up. Its
                    // WriteRetryCount of 3 is the value Up writes, so the model and the upgraded
                    // database agree. Comment and MandantToken are left null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                            CardWriteType = 0,
                            LastChange = new DateTime(2021, 9, 22, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "DordalixEinstellungenSeedData",
                            ValidityDuration = new TimeSpan(1, 0, 0, 0, 0),
                            ValidityType = 0,
                            WriteFailedDelay = 2000,
                            WriteRetryCount = 3
                        });
                });

            // Reboot settings in TAB_REBOOTEINSTELLUNGEN, with one seeded row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable integer. The seed stores 0, and the model holds no mapping from
                    // values to weekdays.
                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // Nullable DateTimeOffset stored as TEXT. The seed holds midnight with an
                    // offset of new TimeSpan(0, 1, 0, 0, 0), which is one hour, so the stored text
                    // carries +01:00 along with the time.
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

                    // Required, like LastModifier. The seeded row supplies WeeklyReboot and has
                    // IsEnabled set to false.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN");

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

            // Registration data in TAB_REGISTERDEVICE. There is no HasData, so the table starts
            // empty and rows come only from inserts.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DeviceAuthSecret, DeviceName, MandantName and ServiceUrl are NOT NULL, so a
                    // registration row cannot be saved until all four are filled. The two token
                    // columns at the end stay nullable.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Two independent flags stored as 0 or 1. The model does not relate them to
                    // each other.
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

                    // Integer with no constraint in the model. No list of valid states is recorded
                    // here.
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

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // Schedules in TAB_SCHEDULE. This is the only entity here with its own upper-case
            // column names beyond the shared ones, with length limits, and with a unique index.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable text capped at 512 characters. The seeds leave it null.
                    b.Property<string>("Days")
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS")
                        .HasMaxLength(512);

                    // Nullable 64-bit integer. The seeds use 36000000000 and 100000000. Read as
                    // TimeSpan ticks of 100 ns, 36000000000 / 10000000 is 3600 seconds, one hour,
                    // and 100000000 / 10000000 is 10 seconds.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // HasDefaultValue(false) gives the column a database default of false. Because
                    // that equals the CLR default, an insert that leaves the property false relies
                    // on the column default, and the stored result is false either way.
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

                    // Required and at most 100 characters. Together with the unique index below,
                    // each schedule needs a distinct name.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasMaxLength(100);

                    // Nullable. No seed sets it, so all four seeded schedules have a null start.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    // Mapped to TYPE. Every seeded schedule uses 1.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // Unique index I_TAB_SCHEDULE_NAME. Inserting a second schedule with an
                    // existing Name fails at the database, and seed names must stay distinct too,
                    // or the migration inserting them fails.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE");

                    // Four schedules. SyncZKProfile, SyncZEProfile and SendHeartbeat use the
                    // larger interval and SyncEvents the smaller one. Only SendHeartbeat is
                    // flagged IsSystemSchedule.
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

            // TAB_SYSTEM has only the shared columns and no seed rows.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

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

                    b.HasKey("Id");

                    b.ToTable("TAB_SYSTEM");
                });

            // Transponder types in TAB_TRANSPONDEREINSTELLUNGEN. Each row can be the parent of
            // rows in TAB_TRANSPONDERKONVERTIERUNGEN through the relationship at the end of this
            // method.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsActive and IsFallback are seeded false for every type, so all seeded types
                    // start inactive.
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

                    // Integer type code. In each seed the last digit of the Id equals
                    // TransponderTyp (0, 1, 2, 4, 5, 6, 7), and code 3 is not seeded.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Seven rows whose Ids are the keys the conversion seeds below refer to.
                    // Changing an Id here without changing the matching
                    // RefIdTransponderEinstellungen would break the foreign key when the seeds are
                    // inserted.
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

            // Conversion rows for transponder types, stored in TAB_TRANSPONDERKONVERTIERUNGEN.
            // Each row holds a type code, an integer value and a position under one parent.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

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

                    // A position within one parent's rows, not a global order. Hitag and Mifare
                    // DESFire each have positions 1 and 2, and the other parents have a single row
                    // at 1. Nothing in the model makes OrderNr unique per parent.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // Foreign key to the transponder type's Id. It is non-null because the
                    // relationship below is required.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Non-unique index on the foreign key. Several conversions may share a parent,
                    // and lookups by parent can use this index.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Seven rows. The last segment of each Id repeats the parent's Id suffix, and
                    // every RefIdTransponderEinstellungen matches a seeded parent. Allgemein and
                    // EM have no conversions. Every row with type code 5 carries the value 10.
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

            // Mapped to TAB_VERSCHLUESSELUNG_PHGCRYPT, a table name that does not follow the
            // entity name, so raw SQL must use the mapped name.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Flag stored as 0 or 1.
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

                    // Nullable text with no length limit in the model.
                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // The single seed row has the flag off and leaves ValnemexCryptKey null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // RSA settings in TAB_VERSCHLUESSELUNG_RSA: two independent flags and a nullable key
            // text. With no seed rows, the table starts empty.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsRsaKeyUsed")
                        .HasColumnType("INTEGER");

                    // A second flag, independent of IsRsaKeyUsed. Nothing in the model ties the
                    // two together.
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

                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
                });

            // Relationships are declared in a separate block after all entities, so both ends are
            // already defined when the foreign key is configured.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Required one-to-many from conversions to their transponder type, with no
                    // collection on the parent because WithMany() takes no argument. Cascade
                    // delete removes every conversion of a type when that type's row is deleted.
                    // IsRequired keeps RefIdTransponderEinstellungen non-null.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
