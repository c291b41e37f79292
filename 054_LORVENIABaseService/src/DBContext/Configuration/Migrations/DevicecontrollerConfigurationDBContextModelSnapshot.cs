/*
 * Describes the full database model of DevicecontrollerConfigurationDBContext for EF Core's
 * migration tooling: each table, column name and type, key, index, relationship and seed row. When
 * a migration is added, EF Core builds the model from BuildModel here and compares it with the
 * model built from the context's own configuration, and the differences become the new migration's
 * operations. Entity types are named by string, and most seed rows are anonymous objects with
 * literal values. The MCC/MNC rows are the exception, because they come from calling a seed class
 * while the model is built. Relationships are declared in a final block, after all entity types
 * exist.
 */
using LORVENIA.Base.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Linq;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    partial class DevicecontrollerConfigurationDBContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// EF Core calls this override when it needs the snapshot's model, for example while adding
        /// or removing a migration; the calls inside only record metadata and do not touch a
        /// database. Within each entity block, the properties are declared before HasKey and
        /// HasIndex refer to them. The relationship block comes last, after both entity types it
        /// joins have been declared. Edits here change what the next migration diff produces, so
        /// they have to agree with the migrations already applied.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records, as a model annotation, the EF Core version string of the tooling that last
            // wrote this snapshot. It is metadata only and creates no table or column.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.28");

            // TAB_EINSTELLUNG holds named settings as rows. Each row pairs a current value and
            // flag (Wert, IsEnabled) with a default pair (DefaultWert, DefaultIsEnabled) plus an
            // int Scope. Values are strings whatever they mean, so numbers and separators are
            // stored as text, and readers must parse them.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // Guid key stored in a TEXT column named ID. ValueGeneratedOnAdd lets EF Core
                    // assign a new Guid when an entity is added with an empty Id. The seed rows
                    // below give fixed Ids instead, which HasData requires so that later
                    // migrations can find the same rows again. Every entity in this snapshot uses
                    // this same key shape.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The four S_-prefixed columns (S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER,
                    // S_MANDANTTOKEN) appear with the same names and types in every entity of this
                    // snapshot. Of these, S_LASTMODIFIER is the only required string and
                    // S_LASTCHANGE is a non-nullable DateTime, so any insert, seed rows included,
                    // has to supply both.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // There is no HasColumnName here, so the column takes the property name
                    // DefaultIsEnabled as it stands. Renaming this property changes the column in
                    // the next migration, unlike the S_ columns, whose names are pinned. The
                    // non-nullable bool is kept in an INTEGER column.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // Nullable default value as text. Seed rows that omit it leave it null, and
                    // the defaults that are set are strings such as "5", "7", "0" and ";". A
                    // numeric default therefore reaches code as a string that still has to be
                    // parsed.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    // Current on/off flag of the setting. Every seed row below starts it equal to
                    // DefaultIsEnabled, so a freshly migrated database shows each seeded setting
                    // in its default state.
                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    // This is a plain bool column on the entity, not the EF Core IsRequired() call
                    // used on other properties, and it constrains nothing in the schema. Among the
                    // seed rows, only FirmwareUpdateUrl sets it to true.
                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // Non-nullable DateTime kept as TEXT. The seed rows give it with
                    // DateTimeKind.Unspecified, so no time zone travels with those values.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // IsRequired makes this column NOT NULL, so every insert needs a modifier
                    // name. The seed rows fill it with the name of their seed source.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Nullable, and nothing in the schema requires a row to carry a MandantToken;
                    // none of the seeded rows set one.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Name is required but neither indexed nor unique in this table, so the schema
                    // alone does not stop two settings from sharing a Name. Code that looks a
                    // setting up by Name would then get more than one row.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Plain int column, and the seed uses the values 0, 1 and 2. The schema places
                    // no limit on the range, so any int is accepted.
                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER");

                    // Current value as nullable text. Only the FirmwareUpdateUrl seed row sets it,
                    // and in that row it equals DefaultWert. For example, a reader that uses only
                    // Wert gets null for BookingOkSeconds even though that row's DefaultWert is
                    // "5".
                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    // The primary key is Id alone, and this table has no other key or index.
                    b.HasKey("Id");

                    // The table name is given without a schema argument. The (string)null form
                    // used on other tables passes an explicit null schema, and both leave the
                    // table in the default schema.
                    b.ToTable("TAB_EINSTELLUNG");

                    // EF Core compares seed rows by Id between this snapshot and the current
                    // model. A changed property becomes an update in the next migration, a removed
                    // row becomes a delete, and a new Id becomes an insert, so Ids must stay fixed
                    // once applied. Properties left out of an anonymous object, such as Comment
                    // and MandantToken, are seeded as null. Each row names LastModifier and
                    // LastChange because those columns cannot be null. Worked values:
                    // PinIdentifikationMinLength defaults to "0" and PinIdentifikationMaxLength to
                    // "7", both as text.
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
                            DefaultWert = "https://updates.example/id/IDM.Service",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2025, 9, 9, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2026, 9, 23, 0, 0, 0, 0, DateTimeKind.Unspecified),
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
                            LastChange = new DateTime(2026, 9, 23, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SysServiceFtp",
                            Scope = 0
                        });
                });

            // TAB_FIRMWAREUPDATE holds the automatic-update settings: a feed name, a start and end
            // time, and an on/off flag. It is seeded with one row, and no constraint limits the
            // table to one row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // This is a required string, not a time type. The seeded window runs from
                    // "22:00" to "23:59", so code that compares it with a clock must parse the
                    // text. The schema does not reject a malformed string.
                    b.Property<string>("EndTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ENDTIMEAUTOUPDATE");

                    // Required free-text feed name, which the seed sets to "Stable".
                    b.Property<string>("FeedNameAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FEEDNAMEAUTOUPDATE");

                    // This column has a database default of false and is marked
                    // ValueGeneratedOnAdd. Because false is also the CLR default for bool, EF Core
                    // cannot tell an explicit false from an unset value, so it leaves the column
                    // out of the INSERT and the database default applies. Either way the stored
                    // value is false, and true is sent normally.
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

                    // Start of the update window, in the same text form as EndTimeAutoUpdate.
                    // Nothing here checks that the start comes before the end. A window that
                    // crosses midnight, such as "23:00" to "01:00", is stored as given and left to
                    // the reading code.
                    b.Property<string>("StartTimeAutoUpdate")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("STARTTIMEAUTOUPDATE");

                    b.HasKey("Id");

                    // Passes an explicit null schema, which has the same effect as the
                    // one-argument ToTable used on other tables.
                    b.ToTable("TAB_FIRMWAREUPDATE", (string)null);

                    // The single seed row has a fixed Id, has automatic update switched off, and
                    // stores its times as text. LastModifier is set because the column is NOT
                    // NULL, while Comment and MandantToken stay null.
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

            // TAB_FIRMWAREUPDATE_STATE records the outcome of a firmware update run: an expected
            // version, a success flag, when it last ran, and two flags for a final message. It has
            // no seed data, so the table is empty after migration until code writes a row.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBFirmwareUpdateStateModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable text, so a row without an expected version reads back as null here.
                    b.Property<string>("ExpectedVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("EXPECTEDVERSION");

                    // FinalMessagePending and FinalMessageSent are two separate non-null bools.
                    // The schema does not stop both from being true at once, so any rule between
                    // them rests with the code that sets them.
                    b.Property<bool>("FinalMessagePending")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGEPENDING");

                    b.Property<bool>("FinalMessageSent")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FINALMESSAGESENT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // DateTimeOffset stored as TEXT and non-nullable. A property left unset is
                    // saved as the default DateTimeOffset value rather than as null.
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

                    // Non-null bool, so a row inserted without setting it stores false, which
                    // reads the same as an unsuccessful run.
                    b.Property<bool>("Success")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SUCCESS");

                    b.HasKey("Id");

                    b.ToTable("TAB_FIRMWAREUPDATE_STATE", (string)null);
                });

            // Card write settings with one seeded row. The table name TAB_KFSEINSTELLUNGEN is set
            // by ToTable, not taken from the class name, so renaming the class leaves the table
            // alone.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Non-null int, which the seed sets to 0; the schema does not limit its
                    // values.
                    b.Property<int>("CardWriteType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable bool with three possible states: null, false and true. The seed row
                    // leaves it null.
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

                    // Nullable TimeSpan kept as TEXT. The seed value new TimeSpan(1, 0, 0, 0, 0)
                    // is one day, because the constructor arguments are days, hours, minutes,
                    // seconds and milliseconds.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    // Non-null int, seeded as 3. Nothing in the schema stops zero or negative
                    // values, so a reader that uses it as a retry bound gets whatever was stored.
                    b.Property<int>("WriteRetryCount")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // The seed row sets the required and non-nullable columns plus
                    // ValidityDuration and WriteRetryCount. HasChanges, Comment and MandantToken
                    // stay null.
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

            // The rows come from Resources/mcc-mnc-table.json, with the keys and date that
            // AddSeedData_MobilfunkMCCMNC inserted them with.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
                {
                    // Same key shape as the other entities. Here the Ids come from the seed class
                    // rather than from literals, so they have to be identical every time the model
                    // is built. Otherwise the diff would see every row as deleted and reinserted.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Country, CountryCode, Iso, MobileCountryCode, MobileNetworkCode and Network
                    // are all required. Each record from the seed source therefore needs a
                    // non-null value in all six, or its insert fails the NOT NULL constraint.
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

                    // MCC and MNC are kept as strings, so a code with a leading zero keeps its
                    // exact digits. Compare them as text, since "01" and "1" are different values
                    // here.
                    b.Property<string>("MobileCountryCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MobileNetworkCode")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Network")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MOBILFUNK_MCCMNC");

                    // Calls the seed class while the model is built. A null result is replaced by
                    // an empty array, which gives no seed rows in this model rather than an
                    // exception. Select copies each model into an anonymous object carrying the
                    // listed property names, which is the by-name form HasData reads. ToArray
                    // fixes the sequence before it is passed as the data array.
                    b.HasData((new Data.MobilfunkMccMncSeedData().CreateSeedData() ?? Array.Empty<DBModels.DBMobilfunkMccMncModel>())
                        .Select(r => new { r.Id, r.Comment, r.Country, r.CountryCode, r.Iso, r.LastChange, r.LastModifier, r.MandantToken, r.MobileCountryCode, r.MobileNetworkCode, r.Network })
                        .ToArray());
                });

            // TAB_PASSWORTSTATUS stores when an admin reset last ran and whether it succeeded. It
            // has no seed row, so it starts empty.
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

                    // Non-nullable DateTimeOffset as TEXT, so a stored row always carries a
                    // timestamp here. A property left unset is saved as the default DateTimeOffset
                    // value.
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

            // TAB_PROFILSIGNIERUNG holds a Key, the source and time of the last key update, and
            // int Mode and Scope values. The two seeded rows differ in Scope (1 and 2) and in Mode
            // (0 and 1). No index makes Scope unique, so a lookup by Scope depends on the data
            // alone.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBProfilSignierungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable text in column KEY. Both seed rows leave it null, so readers get
                    // null until a key is stored.
                    b.Property<string>("Key")
                        .HasColumnType("TEXT")
                        .HasColumnName("KEY");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // The model records a maximum length of 512, while the column type stays plain
                    // TEXT.
                    b.Property<string>("LastKeySource")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("LASTKEYSOURCE");

                    // Non-nullable DateTimeOffset. The seed rows give it a fixed value with offset
                    // new TimeSpan(0, 1, 0, 0, 0), which is one hour.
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

                    // Mode and Scope have explicit upper-case column names, MODE and SCOPE. This
                    // differs from TAB_EINSTELLUNG, where the Scope property maps to a column
                    // named Scope.
                    b.Property<int>("Mode")
                        .HasColumnType("INTEGER")
                        .HasColumnName("MODE");

                    b.Property<int>("Scope")
                        .HasColumnType("INTEGER")
                        .HasColumnName("SCOPE");

                    b.HasKey("Id");

                    b.ToTable("TAB_PROFILSIGNIERUNG", (string)null);

                    // Seed rows: Scope 1 with Mode 0, and Scope 2 with Mode 1. Both set
                    // LastKeyUpdate to the same DateTimeOffset. Changing either its date-time part
                    // or its offset makes the next migration update both rows.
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

            // TAB_REBOOTEINSTELLUNGEN holds named reboot settings: a required Name, an IsEnabled
            // flag, a nullable int DayOfWeekSetting and a nullable DateTimeOffset in HoursMinutes.
            // One disabled row named WeeklyReboot is seeded.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRebootEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable int, seeded as 0. The schema does not limit it to a range, so
                    // values outside what the reading code expects are stored as given.
                    b.Property<int?>("DayOfWeekSetting")
                        .HasColumnType("INTEGER");

                    // Nullable DateTimeOffset as TEXT, and the seed value carries a one-hour
                    // offset. Reading Hour and Minute straight from it gives 00:00, but converting
                    // it to UTC first gives 23:00, so the hour depends on whether the value is
                    // converted before it is read.
                    b.Property<DateTimeOffset?>("HoursMinutes")
                        .HasColumnType("TEXT");

                    // Seeded false, so the WeeklyReboot row stays off until an update enables it.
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

                    // Name is required but has no index, so nothing in the schema stops two rows
                    // from sharing it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REBOOTEINSTELLUNGEN");

                    // The seed row fills DayOfWeekSetting and HoursMinutes even though both are
                    // nullable, so readers find values in both from the start. Comment and
                    // MandantToken stay null.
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

            // TAB_REGISTERDEVICE holds ServiceUrl, MandantName, DeviceAuthSecret, three token
            // columns, three IsActive_ flags and an int RegisterDeviceState. It has no seed row,
            // so the table is empty until code inserts one, and readers have to handle that case.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required, so a row cannot be inserted until this value is known. ServiceUrl
                    // and MandantName carry the same NOT NULL constraint.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required, with a database default of an empty string, and marked
                    // ValueGeneratedOnAdd. When the property is null on insert, EF Core treats it
                    // as unset, omits the column, and the database stores "", which satisfies NOT
                    // NULL. An update that later sets it to null is not covered by the default and
                    // is rejected by the constraint.
                    b.Property<string>("IdmMATToken")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("");

                    // Three independent non-null bool flags whose columns are named after the
                    // properties, underscores included. Renaming one of these properties changes
                    // its column in the next migration.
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

                    // Int state with no default and no range check; a row saved without setting it
                    // stores 0.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The two device tokens are nullable, unlike IdmMATToken, so a row can exist
                    // before either token is assigned.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Explicit null schema; nothing is seeded for this table.
                    b.ToTable("TAB_REGISTERDEVICE", (string)null);
                });

            // TAB_SCHEDULE holds named schedule rows, each with an optional interval and start
            // value kept as raw tick counts, a Days string, an int Type and an IsSystemSchedule
            // flag. Names are unique through an index, and five rows are seeded.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBScheduleModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Nullable text, up to 512 characters in the model, and none of the seed rows
                    // set it.
                    b.Property<string>("Days")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT")
                        .HasColumnName("DAYS");

                    // Nullable long in an INTEGER column, kept as a raw count rather than as a
                    // TimeSpan like ValidityDuration. Code must use the same unit when writing and
                    // reading it. Seed values: 36000000000 for four rows and 100000000 for
                    // SyncEvents, which is 360 times smaller.
                    b.Property<long?>("IntervalInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("INTERVALINTICKS");

                    // Same false-default pattern as IsEnabledAutoUpdate, so an unset value ends up
                    // false. The seed sets it true for SendHeartbeat and CheckPasswordReset and
                    // false for the other three rows.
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

                    // Required, at most 100 characters in the model, and unique through
                    // I_TAB_SCHEDULE_NAME. Inserting a schedule whose Name already exists fails,
                    // so code that creates schedules by Name must look up and update an existing
                    // row instead.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // Nullable start value in the same tick unit as IntervalInTicks. None of the
                    // five seed rows set it.
                    b.Property<long?>("StartTimeInTicks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("STARTTIMEINTICKS");

                    // Non-null int; all five seed rows set it to 1.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TYPE");

                    b.HasKey("Id");

                    // The index name is set explicitly, so the database index is called
                    // I_TAB_SCHEDULE_NAME rather than a convention-built name. Seed Names must
                    // stay distinct, or applying the migration fails on this index.
                    b.HasIndex("Name")
                        .IsUnique()
                        .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                    b.ToTable("TAB_SCHEDULE", (string)null);

                    // Fixed Ids let later migrations update these rows in place. Changing an
                    // IntervalInTicks value here shows up as an update of that row in the next
                    // migration diff.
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

            // TAB_SYSTEM holds device names and locations as two nullable pairs, suffixed TC and
            // ZT. It has no seed row, so a fresh database has an empty table.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBSystemModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // All four text columns are nullable, so a row may hold one pair without the
                    // other.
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

            // TAB_TRANSPONDEREINSTELLUNGEN is seeded with one row for each TransponderTyp value it
            // uses, keyed by fixed Guids. TAB_TRANSPONDERKONVERTIERUNGEN refers to these rows
            // through RefIdTransponderEinstellungen.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsActive and IsFallback are independent bools, and every seed row starts
                    // with both false. Nothing in the schema limits how many rows may be active or
                    // marked as fallback at the same time.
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

                    // Int type code. The seed uses 0, 1, 2, 4, 5, 6 and 7, with no row for 3, and
                    // no unique index stops two rows from sharing a value.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // In these seed Ids the last group ends in the row's TransponderTyp; for
                    // example, the Id ending 000000000006 has TransponderTyp 6. The conversion
                    // rows below point at these exact Ids. If one of them changes, the conversion
                    // rows still pointing at the old Id no longer match a parent and fail the
                    // foreign key.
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

            // TAB_TRANSPONDERKONVERTIERUNGEN holds ordered conversion steps. Each row belongs to
            // one TransponderEinstellungen row through RefIdTransponderEinstellungen and carries
            // an int type, an int value and an OrderNr. The relationship itself is declared in the
            // block at the end of the method.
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

                    // Sequence position within one parent. The seed numbers the steps 1 and 2 for
                    // the Hitag and Desfire parents and 1 for the others. The pair of parent and
                    // OrderNr is not unique, and rows come back unordered unless sorted, so code
                    // applying the steps has to sort by OrderNr itself.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // Non-null Guid foreign key, which must match the Id of an existing
                    // TAB_TRANSPONDEREINSTELLUNGEN row.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Non-unique index on the foreign key. Finding the steps of one parent, and
                    // the cascading delete from that parent, can use it.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Worked example: the Hitag parent ending 0002 gets two steps, OrderNr 1 with
                    // type 4 and value 0, then OrderNr 2 with type 5 and value 10. The Desfire
                    // parent ending 0007 gets type 1 with value 2, then type 5 with value 10. The
                    // parents with TransponderTyp 0 and 1 have no seeded steps. Each
                    // RefIdTransponderEinstellungen value matches a seeded parent Id, which the
                    // foreign key requires when the migration inserts these rows.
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

            // The encryption settings are a single seeded row with IsValnemexCryptUsed set to false and
            // no key. Code that reads it should expect ValnemexCryptKey to be null until it is set.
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

                    // The table name is fixed here rather than derived from the class name, so
                    // renaming the entity class leaves this table in place.
                    b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                    // Later migrations use the fixed Id to find this row. LastModifier is given
                    // because that column is NOT NULL.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsValnemexCryptUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungValnemexCryptSeedData"
                        });
                });

            // A second block for the same entity that holds only its relationship. It is kept
            // apart from the property block so that both entity types are declared before the
            // foreign key joins them.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Each conversion row has exactly one required parent setting: the foreign key
                    // cannot be null, and OnDelete Cascade makes deleting a
                    // TAB_TRANSPONDEREINSTELLUNGEN row also delete its conversion rows. WithMany()
                    // is called without an argument, so in this model the parent has no collection
                    // navigation back to its conversions.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Names DBTransponderEinstellungenModel as the navigation on the conversion
                    // entity, which EF Core fills with the parent row when it is loaded, for
                    // example through Include.
                    b.Navigation("DBTransponderEinstellungenModel");
                });
#pragma warning restore 612, 618
        }
    }
}
