/*
 * Builds the full EF Core model of the configuration database as it stands once the
 * AddEinstellungenSystemServices migration has run. For each table it records column names and
 * TEXT or INTEGER types, keys, indexes, defaults and seed rows, and it ends with the one
 * relationship, between conversion rows and card types. Entities and properties are named by
 * strings with explicit CLR types, so this description does not depend on how the entity classes
 * look today. Each entity block adds its properties, then its key, then its table name, then any
 * HasData rows. The obsolete-member warnings are switched off for the whole body, and the method
 * only fills the ModelBuilder; it runs no SQL.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
 
namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class AddEinstellungenSystemServices : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            // The snapshot records the EF Core tool version that produced it. EF uses this
            // snapshot to compute the difference for the next migration.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.28");

            // Settings are one row per Name in a generic key/value table. Name is required but has
            // no unique index, so the code, not the database, must prevent duplicate names.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Every Guid key is stored as TEXT in SQLite, so comparisons and ordering are
                    // done on the string form.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The S_ columns repeat across every table as shared audit fields. Only
                    // LastModifier is required, and every seed sets it to name the source of its
                    // data.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DefaultIsEnabled holds the factory state of the on/off switch as 0 or 1. In
                    // every seed row IsEnabled starts equal to DefaultIsEnabled, so a new database
                    // shows each setting in its default state; for example BookingWildcard starts
                    // as 1 and 1, and DisableBeep as 0 and 0.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert is nullable text, so numbers are kept as strings that whoever
                    // reads them must parse. Seven seed rows set it: BookingOkSeconds and
                    // BookingRepeatedPreventSeconds to "5", PinIdentifikationMinLength to "0",
                    // PinIdentifikationMaxLength to "7", BookingEventValueSeparator to ";", and
                    // BookingWildcardCategory and FirmwareUpdateUrl to text values.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    // IsEnabled is the current state of the switch. It has no database default, so
                    // an insert writes whatever the entity holds, and for a new CLR bool that is
                    // false.
                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    // IsRequired is true only in the FirmwareUpdateUrl seed row. Every other
                    // seeded setting starts as not required.
                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // DateTime values are stored as TEXT. The seeds use DateTimeKind.Unspecified,
                    // so no time zone is stored with them.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier maps to a NOT NULL column, so an insert or update with a null
                    // value fails in the database. The seeds here use either "Initial" or
                    // "EinstellungSeedData", which keeps the two groups of seeded settings apart
                    // in S_LASTMODIFIER.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // MandantToken is nullable in every table, and no seed row sets it, so seeded
                    // data is not bound to a tenant.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name has no length limit here, unlike the schedule Name, which is capped at
                    // 100 characters. The 25 seeded names are all distinct. A new setting has to
                    // use a name not yet present, because no index would catch a clash.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Scope is stored as an integer. Changing the enum values behind it would
                    // reassign the seeded rows to other scopes.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    // Wert is nullable and stays null in every seed row except FirmwareUpdateUrl,
                    // where it equals that row's DefaultWert. So for BookingOkSeconds, for
                    // example, the database holds null in Wert and "5" in DefaultWert until a
                    // value is saved.
                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    // Id is the only key. ValueGeneratedOnAdd lets EF create a Guid on the client
                    // when a new entity is added with an empty Id, while the seed rows below
                    // supply fixed Guids.
                    b.HasKey("Id");

                    // The table name is given here without a schema argument, while several later
                    // tables pass (string)null. Both forms leave the table in the default schema.
                    b.ToTable("TAB_EINSTELLUNG");

                    // Seed rows are matched by their fixed Guid. If a Guid or a seeded value
                    // changes, the next migration generates update or delete-and-insert statements
                    // for that row. Values a user has changed on a device can then be overwritten.
                    // New settings are added as new rows with new Guids, as SysServiceSsh and
                    // SysServiceFtp are.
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
                            LastChange = new DateTime(2021, 12, 09, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2020, 03, 02, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2020, 03, 02, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2021, 06, 01, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2021, 06, 01, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2021, 09, 28, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2021, 08, 16, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2022, 04, 19, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 02, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2022, 12, 06, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2023, 01, 19, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2023, 03, 08, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2023, 11, 09, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2024, 02, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 03, 12, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 06, 03, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 06, 03, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 06, 03, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 06, 03, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2025, 06, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "PinIdentifikationPrimary",
                            Scope = 1
                        },
                        new
                        {
                            Id = new Guid("1fa05cd4-7f4c-4e7c-bc68-8c2df0eb1d18"),
                            DefaultIsEnabled = true,
                            DefaultWert = "https://updates.example/id/IDM.Service",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2025, 09, 09, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "FirmwareUpdateUrl",
                            Scope = 0,
                            Wert = "https://updates.example/id/IDM.Service"
                        },
                        new
                        {
                            Id = new Guid("442a60c3-096a-4b64-a473-de2225d9e7a5"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2026, 09, 23, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SysServiceSsh",
                            Scope = 0
                        },
                        new
                        {
                            Id = new Guid("050f88a7-4cae-4ebd-bd22-db22bbf4cdeb"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2026, 09, 23, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SysServiceFtp",
                            Scope = 0
                        });
                });

            // Auto-update times are kept as "HH:mm" strings, and the seed uses a 22:00 to 23:59
            // window. The store does not check the format, so the code that reads these values
            // must parse them. The window stays on the same day because its end is later than its
            // start.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateModel", b =>
                {
                    // Like the other tables in this model, the firmware update row is keyed by a
                    // Guid held in a property named Id and stored under the column name ID.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Comment maps to the shared S_COMMENT column and is nullable. The seed row of
                    // this table does not set it.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // EndTimeAutoUpdate is NOT NULL, so a row must always carry both ends of the
                    // update window, even while automatic update is switched off.
                    b.Property<string>("EndTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ENDTIMEAUTOUPDATE");

                    // FeedNameAutoUpdate is required free text. The seed uses "Stable", and the
                    // database does not restrict which names are allowed.
                    b.Property<string>("FeedNameAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FEEDNAMEAUTOUPDATE");

                    // The database default is false, so a row inserted without this value has
                    // automatic update switched off, which matches the seeded row.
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

                    // StartTimeAutoUpdate is required text. Both times use two-digit hours and
                    // minutes, so comparing them as strings gives the same order as comparing the
                    // times; for example "22:00" sorts before "23:59".
                    b.Property<string>("StartTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("STARTTIMEAUTOUPDATE");

                    // The key is on Id alone, so nothing in the model limits this table to one
                    // row, although only one row is seeded.
                    b.HasKey("Id");

                    // Passing a null schema keeps the table in SQLite's default schema, because
                    // SQLite has no named schemas.
                    b.ToTable("TAB_FIRMWAREUPDATE", (string)null);

                    // The single seed row sets IsEnabledAutoUpdate to false explicitly rather than
                    // relying on the column default. Its LastModifier, "FirmwareUpdateData", is
                    // used by no other seed, so this row's origin stays visible in S_LASTMODIFIER.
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

            // This table records update progress: the expected version, whether it succeeded, and
            // whether a final message is still pending or has been sent. It has no seed row, so it
            // is empty until the first update runs.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateStateModel", b =>
                {
                    // The update state table uses the same Guid key and S_ audit columns as the
                    // other tables, and its own columns are named in upper case.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // ExpectedVersion is nullable text, so a state row can exist before a target
                    // version has been recorded.
                    b.Property<string>("ExpectedVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("EXPECTEDVERSION");

                    // FinalMessagePending and FinalMessageSent are two independent flags stored as
                    // 0 or 1. The model does not link them, so the database accepts both set or
                    // both clear, and only the code that writes them can keep them consistent.
                    b.Property<bool>("FinalMessagePending")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGEPENDING");

                    b.Property<bool>("FinalMessageSent")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGESENT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // The last run is stored as a DateTimeOffset, so the offset is stored with it,
                    // unlike the DateTime audit column.
                    b.Property<DateTimeOffset>("LastExecute")
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTEXECUTE");

                    // LastModifier is required in this table too, so a state row cannot be stored
                    // without naming who wrote it.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Success is a non-nullable flag, so a row cannot hold an unknown outcome.
                    // Before a result is written it holds whatever value the entity was created
                    // with.
                    b.Property<bool>("Success")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SUCCESS");

                    b.HasKey("Id");

                    // The state table stands apart from TAB_FIRMWAREUPDATE. The model declares no
                    // relationship between them, so no foreign key ties a state row to the update
                    // settings row.
                    b.ToTable("TAB_FIRMWAREUPDATE_STATE", (string)null);
                });

            // TAB_KFSEINSTELLUNGEN holds the settings that DordalixService reads and edits.
            // GetEinstellungen and EditEinstellungen both take the first row with FirstOrDefault,
            // and EditEinstellungen never inserts one, so the single seed row below is the row
            // those methods work on. If the table is empty, EditEinstellungen ends in its failure
            // exception.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // CardWriteType is stored as an integer enum value and seeded as 0. The
                    // meaning of each number comes from the enum in code, not from the database.
                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // HasChanges is nullable, so a row can hold "unknown" apart from true and
                    // false. The seed leaves it null.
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

                    // ValidityDuration is nullable, which matches EditEinstellungen: that method
                    // lets a missing duration through only when ValidityType is NoCheck, Custom or
                    // DayOfExpire, and it rejects a negative one. The column itself accepts any
                    // TimeSpan text, negative values included.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    // ValidityType is stored as an integer and seeded as 0. EditEinstellungen
                    // compares it against EnumDordalixCardValidityType members, so renumbering
                    // that enum changes what stored rows mean, and with it which rows need a
                    // duration.
                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    // WriteRetryCount is a plain integer column with no check constraint. A
                    // negative count is refused only by EditEinstellungen, a count of 0 passes
                    // both the database and the service, and the seed value is 3.
                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    // The key is on Id alone, so a second settings row is possible. If one
                    // existed, the service would use whichever row FirstOrDefault returns, because
                    // its query has no ordering.
                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // ValidityDuration of TimeSpan(1,0,0,0,0) is one day. It is stored as TEXT in
                    // the TimeSpan string form. The seed sets WriteRetryCount to 3.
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

            // The mobile network rows, keyed by their own ID.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
                {
                    // The mobile network table holds country and network codes. It has no seed
                    // rows, so it starts empty in a new database.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Country, CountryCode and Iso are each NOT NULL text, so an insert must
                    // supply all three.
                    b.Property<string>("Country")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("CountryCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Iso")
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

                    // MobileCountryCode and MobileNetworkCode are stored as text rather than as
                    // numbers, so leading zeros survive; a code written as "01" is read back as
                    // "01", not 1.
                    b.Property<string>("MobileCountryCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MobileNetworkCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Network is required as well. Together with Country, CountryCode, Iso and the
                    // two codes, that makes six required text columns besides the audit ones.
                    b.Property<string>("Network")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Only Id is a key, and there is no index on the code pair, so the same
                    // country and network code pair can be stored more than once.
                    b.HasKey("Id");

                    b.ToTable("TAB_MOBILFUNK_MCCMNC");
                });

            // This table has no seed row, so code that reads the last admin reset must handle an
            // empty table.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBPasswortStatusModel", b =>
                {
                    // The password status table records when the last admin password reset
                    // happened and whether it succeeded.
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

                    // LastResetAdmin is a non-nullable DateTimeOffset stored as text along with
                    // its offset. It has no explicit column name, so the column is simply called
                    // LastResetAdmin, unlike the upper-case names in other tables.
                    b.Property<DateTimeOffset>("LastResetAdmin")
                        .HasColumnType("TEXT");

                    // LastResetAdminSuccess is stored as 0 or 1, and it too keeps its property
                    // name as its column name.
                    b.Property<bool>("LastResetAdminSuccess")
                        .HasColumnType("INTEGER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    b.ToTable("TAB_PASSWORTSTATUS", (string)null);
                });

            // The profile signing table holds a key plus the mode, source and time of its last
            // update, with one seeded row for each Scope.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBProfilSignierungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Key is nullable text mapped to the column KEY. Neither seed row sets it, so
                    // both scopes start with no key stored.
                    b.Property<string>("Key")
                        .HasColumnType("TEXT")
                        .HasColumnName("KEY");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastKeySource holds at most 512 characters. Note that SQLite does not
                    // enforce length on TEXT columns.
                    b.Property<string>("LastKeySource")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTKEYSOURCE");

                    // LastKeyUpdate is not nullable, so the seeds give it a fixed early time
                    // rather than null, and a reader cannot use null to detect "never updated".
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

                    // Mode is stored as its integer value. The two seed rows use 0 and 1, and the
                    // enum in code decides what each means.
                    b.Property<int>("Mode")
                        .HasColumnType("INTEGER")
                        .HasColumnName("MODE");

                    // This Scope has the explicit column name SCOPE, while Scope in the settings
                    // table keeps its default name. No relationship links the two columns.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SCOPE");

                    // Only Id is a key, so the rule of one row per scope rests on the seed data,
                    // not on a unique index.
                    b.HasKey("Id");

                    b.ToTable("TAB_PROFILSIGNIERUNG", (string)null);

                    // The seeded LastKeyUpdate of 2000-01-01 with an offset of
                    // TimeSpan(0,1,0,0,0), which is +01:00, works as a "never updated" marker that
                    // sorts before any real update. The two rows differ by Scope, so one signing
                    // entry exists for each scope.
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

            // The reboot settings table holds named reboot entries. Only one entry, WeeklyReboot,
            // is seeded.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DayOfWeekSetting and HoursMinutes are nullable, so a reboot entry can exist
                    // without a set day or time.
                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    b.Property<DateTimeOffset?>("HoursMinutes")
                        .HasColumnType("TEXT");

                    // IsEnabled is stored separately from the nullable day and time, so the
                    // database allows an entry that is switched on while DayOfWeekSetting or
                    // HoursMinutes is null, and a reader has to handle that case.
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

                    // Name is required text with no unique index. The seed uses "WeeklyReboot".
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN");

                    // The WeeklyReboot seed stores HoursMinutes as a full DateTimeOffset. Only its
                    // time part, midnight at +01:00, carries meaning. The reboot is off by
                    // default.
                    b.HasData(
                        new
                        {
                            Id = new Guid("0e9fb998-9205-4e4e-922f-e8ebccb164db"),
                            DayOfWeekSetting = 0,
                            HoursMinutes = new DateTimeOffset(new DateTime(2000, 01, 01, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 1, 0, 0, 0)),
                            IsEnabled = false,
                            LastChange = new DateTime(2021, 12, 13, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "RebootEinstellungenSeedData",
                            Name = "WeeklyReboot"
                        });
                });

            // The device registration table holds the service address, tenant name, secret, tokens
            // and three feature flags for a registration.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DeviceAuthSecret, MandantName and ServiceUrl are required, so a registration
                    // row can only be written once all three are known. The table has no seed row.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // IdmMATToken is required but has a database default, so an insert without it
                    // still succeeds.
                    b.Property<string>("IdmMATToken")
                        .ValueGeneratedOnAdd()
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("");

                    // The three IsActive_ flags are non-nullable integers with no database
                    // default, so an insert writes whatever the entity holds for each of them.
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

                    // MandantName is required text. It is separate from the nullable
                    // S_MANDANTTOKEN audit column that every table carries.
                    b.Property<string>("MandantName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // The registration state is stored as its integer value. Renumbering that enum
                    // would change the meaning of rows already stored.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    // ServiceUrl is required text. The database does not check that it is a
                    // well-formed address.
                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // ZkmTuercontrollerToken and ZwmZeiterfassungsgeraetToken are nullable, so a
                    // registration can be stored before either token exists, unlike IdmMATToken,
                    // which falls back to its column default.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    // The key is the Guid Id only, so nothing in the model limits this table to a
                    // single registration row.
                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE", (string)null);
                });

            // Schedules are rows with a unique Name, an integer Type, optional day text, and an
            // interval, a start time or both, measured in ticks.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    // A new schedule added with an empty Id gets a Guid created by EF before the
                    // insert, while the seeds below use fixed Guids.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Days is a text field of up to 512 characters. Its format is decided by the
                    // code that reads schedules.
                    b.Property<string>("Days")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS");

                    // IntervalInTicks and StartTimeInTicks are nullable ticks. A schedule can use
                    // an interval, a start time, or both. Each seeded schedule sets only an
                    // interval.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // The database supplies false when no value is given. A row is marked as a
                    // system schedule only when the caller sets it explicitly, as the
                    // SendHeartbeat and CheckPasswordReset seeds do.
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

                    // Name is NOT NULL, so every schedule needs a name before the unique index can
                    // check it. The seeds use SyncZKProfile, SyncZEProfile, SyncEvents,
                    // SendHeartbeat and CheckPasswordReset.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // StartTimeInTicks uses the same 100 ns ticks as IntervalInTicks; for example,
                    // 5400 seconds (one and a half hours) is 5400 times 10,000,000, which is
                    // 54000000000 ticks.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    // Type is an integer enum value. All five seed rows use 1, so the seeded
                    // schedules share one type.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // Schedule names are unique, so they are used as lookup keys. A second
                    // schedule with an existing name fails on insert with a constraint violation,
                    // and Name is limited to 100 characters.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE", (string)null);

                    // IntervalInTicks uses .NET ticks of 100 ns each. 36000000000 ticks equals
                    // 3600 seconds, which is one hour. 100000000 ticks equals 10 seconds, which is
                    // the SyncEvents interval. The values are stored as INTEGER, so a reader must
                    // divide by TimeSpan.TicksPerSecond (10,000,000) to get seconds.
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

            // The TC and ZT pairs keep separate device names and sites for each terminal role. The
            // table has no seed row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    // The system table holds device names and sites for two roles, all nullable,
                    // so a row can exist with none of them set.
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

            // The card-type table has one seeded row per TransponderTyp, and each row carries an
            // active flag and a fallback flag.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsActive is stored as 0 or 1 and has no database default, so an insert
                    // writes the entity's value.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    // IsFallback is independent of IsActive, and the model allows several rows to
                    // have IsFallback set at once.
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

                    // Name is required, and in every seed row it equals that row's Comment.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // TransponderTyp has no unique index, so two rows could share a type. The
                    // seeded rows each use a different value.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Card-type Guids follow the pattern 00000000-bbbb-...-0000000000NN, where NN
                    // equals TransponderTyp. Conversion rows refer to these exact Guids. Type 3
                    // has no seed row. Every card type starts inactive and not marked as fallback.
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

            // Conversion rows are ordered steps, and each step belongs to exactly one card type
            // through RefIdTransponderEinstellungen.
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

                    // OrderNr is a plain integer, and there is no unique index on the pair of card
                    // type and OrderNr, so two steps of one card type could share a number. The
                    // seeds number each card type's steps from 1.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // RefIdTransponderEinstellungen is a non-nullable Guid stored as text. Its
                    // foreign key and cascade delete are set in the relationship block at the end
                    // of this method, not here.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // TransponderKonvertierungstyp and TransponderKonvertierungstypValue work as a
                    // pair. The seeded rows use type 4 with value 0, type 5 with value 10, and
                    // type 1 with value 2, and each row's Comment names the step.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index backs the foreign key to the card-type table. It is not unique
                    // because one card type can have several ordered conversion steps.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    // This is the dependent table, so a conversion row can only be stored once the
                    // card-type row it points to exists.
                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Each conversion row points to a seeded card type through
                    // RefIdTransponderEinstellungen. That Guid must match a row in
                    // TAB_TRANSPONDEREINSTELLUNGEN, or the foreign key is violated when the data
                    // is inserted. OrderNr sets the order of the steps within one card type: Hitag
                    // and Desfire each have steps 1 and 2. Card types with no row here, such as
                    // Allgemein and EM, get no seeded conversion.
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

            // The encryption table holds one on/off switch and an optional key, and a single row
            // is seeded.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungValnemexCryptModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsValnemexCryptUsed has no database default. The seed row sets it explicitly
                    // to false.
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

                    // The key column is nullable, so a row can exist with encryption switched off
                    // and no key.
                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // Encryption is seeded off and no key is seeded, so ValnemexCryptKey stays null
                    // until it is set.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // The relationship is declared in its own block after every entity so that both ends
            // exist in the model before they are linked. Deleting a card-type row also deletes all
            // of its conversion rows through the cascade. IsRequired makes
            // RefIdTransponderEinstellungen non-nullable, so a conversion row cannot exist without
            // an owning card type.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // WithMany is called without a collection name, so the relationship can only
                    // be navigated from the conversion row to its card type. The card-type model
                    // has no list of its conversions.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Navigation registers DBTransponderEinstellungenModel as the reference
                    // property on each conversion row, so a loaded conversion row can reach its
                    // card type through that property when it is included in a query.
                    b.Navigation("DBTransponderEinstellungenModel");
                });
#pragma warning restore 612, 618
        }
    }
}
