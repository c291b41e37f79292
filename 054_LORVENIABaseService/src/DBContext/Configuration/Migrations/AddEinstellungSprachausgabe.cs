/*
 * Adds one settings row to the configuration database and describes the whole model that results
 * from it. Up inserts a single disabled settings row keyed by a fixed Guid. Down deletes that same
 * row by key, so the two methods must keep the same Guid. BuildTargetModel declares every entity
 * with its column names, store types, keys, seeded rows and the one foreign key. Its seed for the
 * settings table repeats the row Up inserts, so the described model and the data match. EF Core
 * runs Up when the database moves forward past this migration and Down when it moves back before
 * it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using LORVENIA.Base.Service.DBContext.Configuration;

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    /// <summary>
    /// Binds this migration to the configuration context, so EF Core tooling applies it only to
    /// that context's database. The Migration id string sorts it among the other migrations: EF
    /// Core applies them in id order and records the id in its history table once Up succeeds.
    /// </summary>
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20211020064656_AddEinstellungSprachausgabe")]
    public class AddEinstellungSprachausgabe : Migration
    {
        /// <summary>
        /// Only inserts data, so TAB_EINSTELLUNG must already exist from an earlier migration.
        /// Because ID is the primary key, the insert fails with a key violation if a row with this
        /// ID is already present.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Columns are listed by stored name, not by property name. Comment, LastChange,
            // LastModifier and MandantToken appear with their S_ prefixes, while DefaultIsEnabled,
            // DefaultWert, IsEnabled, IsRequired, Name and Wert keep their property names because
            // the model gives them no column name. Values pair with columns by position: ID, NULL
            // comment, false, NULL default value, false, false, the fixed timestamp,
            // EinstellungSeedData, NULL mandant token, Sprachausgabe and NULL value. Name and
            // S_LASTMODIFIER are required, so both get text.
            migrationBuilder.InsertData(
                table: "TAB_EINSTELLUNG",
                columns: new[] { "ID", "S_COMMENT", "DefaultIsEnabled", "DefaultWert", "IsEnabled", "IsRequired", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Wert" },
                values: new object[] { new Guid("23976042-9aa7-4f9a-854d-b469afe1b0e0"), null, false, null, false, false, new DateTime(2021, 10, 20, 0, 0, 0, 0, DateTimeKind.Unspecified), "EinstellungSeedData", null, "Sprachausgabe", null });
        }

        /// <summary>
        /// Reverses Up by removing only the row it inserted, leaving the other settings rows
        /// untouched. It matches by ID alone, so the row is removed even if its Wert or flags were
        /// edited after Up ran, and those edits are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key value must stay equal to the Guid in Up and in the seed data below. If they
            // differ, Down deletes nothing or a different row.
            migrationBuilder.DeleteData(
                table: "TAB_EINSTELLUNG",
                keyColumn: "ID",
                keyValue: new Guid("23976042-9aa7-4f9a-854d-b469afe1b0e0"));
        }

        /// <summary>
        /// Describes the whole model as it stands once Up has run. EF Core exposes it as this
        /// migration's TargetModel. It creates no tables itself, and its seed rows mirror the data
        /// the migrations have written, including the row from Up.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version that produced this model as a model annotation; it
            // changes no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Entities are named by full type name string. Each property below gives its CLR type,
            // its store type, and a column name only where that name differs from the property
            // name.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
                {
                    // ValueGeneratedOnAdd lets EF Core create a new Guid for an added row whose Id
                    // is still Guid.Empty. The seed rows and Up's insert supply fixed Guids
                    // instead, so their keys are the same in every database.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Booleans are stored in INTEGER columns, while DateTime, Guid and string
                    // values use TEXT. That is why every flag in this model is INTEGER.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are strings without IsRequired, so NULL is allowed. The
                    // Sprachausgabe row relies on this and leaves both unset, while the other two
                    // seeded rows store numbers as text, such as 3600 and 10.
                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsRequired")
                        .HasColumnType("INTEGER");

                    // LastChange is a non-nullable DateTime, so every row carries a timestamp. The
                    // seeds use midnight with DateTimeKind.Unspecified, so no time zone travels
                    // with the value.
                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    // LastModifier and Name are required, so each seed row and Up's insert must
                    // give them text. The seeds set LastModifier to a marker naming their seed
                    // source, such as EinstellungSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    // MandantToken is optional, and no seed row in this model sets it.
                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    // Id is the primary key, so a second row with any seeded Guid is rejected. Up
                    // and Down both locate their row through this key.
                    b.HasKey("Id");

                    // Up and Down name TAB_EINSTELLUNG directly, so this table name and theirs
                    // must stay the same.
                    b.ToTable("TAB_EINSTELLUNG");

                    // Three seed rows. Two are enabled, required settings whose DefaultWert equals
                    // Wert. The third is the Sprachausgabe row, with both values unset and all
                    // three flags false. That third row must stay field for field equal to Up's
                    // insert, including Id and timestamp.
                    b.HasData(
                        new
                        {
                            Id = new Guid("32b48aba-89b9-405d-8835-7e7dd62198a4"),
                            DefaultIsEnabled = true,
                            DefaultWert = "3600",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SyncProfileIntervalSec",
                            Wert = "3600"
                        },
                        new
                        {
                            Id = new Guid("1036c15d-a290-442b-93c3-8c394ce453e6"),
                            DefaultIsEnabled = true,
                            DefaultWert = "10",
                            IsEnabled = true,
                            IsRequired = true,
                            LastChange = new DateTime(2021, 3, 18, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "SyncEventsIntervalSec",
                            Wert = "10"
                        },
                        new
                        {
                            Id = new Guid("23976042-9aa7-4f9a-854d-b469afe1b0e0"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            IsRequired = false,
                            LastChange = new DateTime(2021, 10, 20, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EinstellungSeedData",
                            Name = "Sprachausgabe"
                        });
                });

            // Maps TAB_KFSEINSTELLUNGEN: two integer type codes and an optional validity duration,
            // plus the audit columns shared by every entity here.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBDordalixEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // CardWriteType and ValidityType are plain int codes; the model gives them no
                    // range, and the seed sets both to 0.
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

                    // ValidityDuration is a nullable TimeSpan stored as TEXT. The seed passes new
                    // TimeSpan(1, 0, 0, 0, 0), whose arguments are days, hours, minutes, seconds
                    // and milliseconds, so the duration is exactly one day.
                    b.Property<TimeSpan?>("ValidityDuration")
                        .HasColumnType("TEXT");

                    b.Property<int>("ValidityType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_KFSEINSTELLUNGEN");

                    // A single seed row with both type codes at 0 and a one-day duration. Comment
                    // and MandantToken stay NULL because neither is required.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c1680d18-0732-4f2c-9dcf-b9a7dd77bced"),
                            CardWriteType = 0,
                            LastChange = new DateTime(2021, 9, 22, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "DordalixEinstellungenSeedData",
                            ValidityDuration = new TimeSpan(1, 0, 0, 0, 0),
                            ValidityType = 0
                        });
                });

            // Maps TAB_REGISTERDEVICE. It has no seed data, so the table is empty after migrating.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBRegisterDeviceModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // DeviceAuthSecret, DeviceName, MandantName and ServiceUrl are all required,
                    // so a row cannot be saved without each of them.
                    b.Property<string>("DeviceAuthSecret")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Two independent boolean switches stored as INTEGER; the model sets no
                    // default value for either column.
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

                    // RegisterDeviceState is an int code stored as INTEGER, with no range set by
                    // the model.
                    b.Property<int>("RegisterDeviceState")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ServiceUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Both token columns are optional, so a device row may have neither, one or
                    // both set.
                    b.Property<string>("ZkmTuercontrollerToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("ZwmZeiterfassungsgeraetToken")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_REGISTERDEVICE");
                });

            // Maps TAB_SYSTEM, which holds only the key and the shared audit columns, with no seed
            // data.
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

            // Maps TAB_TRANSPONDEREINSTELLUNGEN, the parent side of the only relationship in this
            // model. Rows in TAB_TRANSPONDERKONVERTIERUNGEN point here through
            // RefIdTransponderEinstellungen.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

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

                    // TransponderTyp is an int code. Each seed row sets a distinct value, and its
                    // Name and Comment repeat the same label.
                    b.Property<int>("TransponderTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                    // Seven seed rows, all with IsActive and IsFallback false. Five of their Ids
                    // are referenced by the conversion seeds below. Because that foreign key is
                    // required, these parent rows must exist for the child rows to be valid.
                    // Deleting one of them also deletes its child rows by cascade.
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

            // Maps TAB_TRANSPONDERKONVERTIERUNGEN. Each row belongs to one
            // TAB_TRANSPONDEREINSTELLUNGEN row, through a relationship configured at the end of
            // this method.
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

                    // In the seeds, OrderNr counts from 1 within each parent. For example, the
                    // Hitag parent has rows 1 and 2, and the Mifare Classic parent has only row 1.
                    b.Property<int>("OrderNr")
                        .HasColumnType("INTEGER");

                    // Foreign key to TAB_TRANSPONDEREINSTELLUNGEN.ID. It is a non-nullable Guid,
                    // so every row must name a parent.
                    b.Property<Guid>("RefIdTransponderEinstellungen")
                        .HasColumnType("TEXT");

                    // Together with the value column below, this describes one conversion step: a
                    // type code and a number used with it. The model attaches no range to either.
                    b.Property<int>("TransponderKonvertierungstyp")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TransponderKonvertierungstypValue")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Index on the foreign key column, so finding a parent's rows, including
                    // during the cascade delete, does not require scanning the whole table.
                    b.HasIndex("RefIdTransponderEinstellungen");

                    b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                    // Seven seed rows spread over five parents, two each for Hitag and Desfire.
                    // Each RefIdTransponderEinstellungen value matches an Id seeded in the parent
                    // table above. A seed pointing at a missing parent would break the required
                    // foreign key.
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

            // Exactly one row is seeded, with IsValnemexCryptUsed false and ValnemexCryptKey left NULL. A
            // NULL key is allowed because the column is not required.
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

                    b.Property<string>("ValnemexCryptKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // EF Core reads and writes this entity through TAB_VERSCHLUESSELUNG_PHGCRYPT,
                    // as set here, whatever the entity type is called.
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

            // Maps TAB_VERSCHLUESSELUNG_RSA, with two boolean switches and optional key text. It
            // has no seed data, so it is empty after migrating.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // IsRsaKeyUsed and IsRsaKeyUsedZT are separate flags, and the model does not
                    // tie either of them to whether RsaKey is set.
                    b.Property<bool>("IsRsaKeyUsed")
                        .HasColumnType("INTEGER");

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

                    // RsaKey is optional text with no length limit, so it may be NULL.
                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");
                });

            // A second Entity call for the same entity name adds to the configuration above rather
            // than replacing it. Here it only adds the relationship.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
                {
                    // Each conversion row belongs to exactly one settings row through
                    // RefIdTransponderEinstellungen, and WithMany() names no collection on the
                    // parent. IsRequired keeps the key non-null. Cascade means deleting a parent
                    // also deletes all its conversion rows, so deleting the Hitag settings row
                    // removes both seeded Hitag conversions.
                    b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                        .WithMany()
                        .HasForeignKey("RefIdTransponderEinstellungen")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
