using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    public partial class RemoveEinstellungBookingEventHistory : Migration
    {
        /// <summary>
        /// This method describes the complete model as it stands after this migration. EF compares
        /// it with the current model to compute the next migration. If it drifts from the real
        /// model, the next generated migration will contain spurious or missing steps.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This annotation records the EF Core version that produced the snapshot. It is
            // compared only as metadata and creates no schema.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.23");

            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBEinstellungModel", b =>
            {
                // Guid keys are stored as TEXT. ValueGeneratedOnAdd makes EF create a new Guid on
                // the client when an inserted entity has an empty Id. Seed rows always give
                // explicit Ids, so their keys stay stable across migrations.
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

                // Each setting carries default values next to its current ones. In every seed,
                // IsEnabled equals DefaultIsEnabled, and Wert is set only where it equals
                // DefaultWert.
                b.Property<bool>("DefaultIsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<string>("DefaultWert")
                    .HasColumnType("TEXT");

                b.Property<bool>("IsEnabled")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsRequired")
                    .HasColumnType("INTEGER");

                // LastChange is a DateTime with Unspecified kind. It is stored as TEXT without an
                // offset, so the store does not record which time zone it was written in.
                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // LastModifier is required on every table in this model. That is why every seed
                // row names its seed source, since a seed without it would fail the NOT NULL
                // constraint.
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

                // Scope is stored as a plain integer. Seeds use 0, 1 and 2, and nothing in the
                // schema limits the range.
                b.Property<int>("Scope")
                    .HasColumnType("INTEGER");

                b.Property<string>("Wert")
                    .HasColumnType("TEXT");
                    
                    // The key is the ID column alone. No other column of this table is constrained
                    // to be unique.
                    b.HasKey("Id");

                b.ToTable("TAB_EINSTELLUNG");

                // Seed rows are identified by their fixed Id. Changing a value here produces an
                // update of that row in the next migration, while changing an Id produces a delete
                // plus an insert. No unique index covers Name in this table, so nothing stops two
                // settings with the same Name.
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

                // The update window is stored as plain text, such as "22:00" to "23:59" in the
                // seed, which is 119 minutes. Because it is text, the store compares it as a
                // string and does not check the format. Both ends are required, so a row can never
                // lack one.
                b.Property<string>("EndTimeAutoUpdate")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("ENDTIMEAUTOUPDATE");

                b.Property<string>("FeedNameAutoUpdate")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("FEEDNAMEAUTOUPDATE");

                // This follows the same rule as IsSystemSchedule. The store default false equals
                // the CLR default, so automatic updates stay off unless a row explicitly sets
                // true.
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

                // This is required together with EndTimeAutoUpdate. The seed row starts the window
                // at "22:00".
                b.Property<string>("StartTimeAutoUpdate")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("STARTTIMEAUTOUPDATE");
                    
                    b.HasKey("Id");

                // The null schema argument means no schema prefix is used, because SQLite has no
                // schemas.
                b.ToTable("TAB_FIRMWAREUPDATE", (string)null);

                // There is exactly one seeded firmware-update row, and it has automatic updates
                // disabled.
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

                b.Property<DateTime>("LastChange")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_LASTCHANGE");

                // DateTimeOffset is stored as TEXT including its offset. The SQLite provider
                // cannot order or compare such values in SQL, so queries that sort by this column
                // are evaluated on the client or fail.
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

                // This is a nullable bool, so null is a third state distinct from false. The seed
                // row leaves it null.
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

                // This is a nullable TimeSpan stored as TEXT. The seed uses TimeSpan(1,0,0,0,0),
                // which is one day.
                b.Property<TimeSpan?>("ValidityDuration")
                    .HasColumnType("TEXT");

                b.Property<int>("ValidityType")
                    .HasColumnType("INTEGER");

                // The seed sets 3 here. The schema sets no bound, so zero or negative values are
                // accepted.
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

            // The mobile network rows, keyed by their own ID.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBMobilfunkMccMncModel", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                b.Property<string>("Comment")
                    .HasColumnType("TEXT")
                    .HasColumnName("S_COMMENT");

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
            });

            // This table has no seed rows. LastResetAdmin is a required DateTimeOffset, so every
            // inserted row must supply it.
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

                // This property uses HasMaxLength(512), but SQLite TEXT does not enforce length,
                // so longer strings are still stored. The limit only matters for code or providers
                // that honour it.
                b.Property<string>("LastKeySource")
                    .HasMaxLength(512)
                    .HasColumnType("TEXT")
                    .HasColumnName("LASTKEYSOURCE");

                // This column is required as a DateTimeOffset. The seeds fill it with a fixed
                // value whose offset is TimeSpan(0,1,0,0,0), one hour ahead of UTC.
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

                // There are two seed rows, one for Scope 1 and one for Scope 2, each with its own
                // Mode. The Key column is left null in both.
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

                // This is nullable, so a reboot row may have no weekday. The seed sets 0.
                b.Property<int?>("DayOfWeekSetting")
                    .HasColumnType("INTEGER");

                // The time of day is kept in a DateTimeOffset stored as TEXT with its offset. The
                // seed uses offset +01:00, and only the stored string reaches the database.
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

                // There is a single seeded reboot setting named WeeklyReboot, and it is disabled.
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

                // This column is required, with no default. Inserting a registration without a
                // value fails. The table has no seed rows, so it starts empty.
                b.Property<string>("DeviceAuthSecret")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // This column is required, but a new row that leaves the property null gets the
                // store default, the empty string. The column therefore never holds NULL.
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

                // This table has no seed data. Until a device is registered, reading it yields no
                // rows.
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

                // Days is capped at 512 in the model, but SQLite does not enforce the limit.
                b.Property<string>("Days")
                    .HasMaxLength(512)
                    .HasColumnType("TEXT")
                    .HasColumnName("DAYS");

                // This column is nullable. A schedule may carry an interval, a start time, both or
                // neither, and the schema does not require either one.
                b.Property<long?>("IntervalInTicks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("INTERVALINTICKS");

                // The database default is false and matches the CLR default of bool. If a row is
                // inserted with false, EF leaves the column out and the store supplies false, so
                // the result is the same either way.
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

                // The limit of 100 is not enforced by SQLite. Uniqueness, however, is enforced by
                // the index below.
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

                // Schedule names must be unique. A seed row or an insert that repeats an existing
                // Name fails on I_TAB_SCHEDULE_NAME.
                b.HasIndex("Name")
                    .IsUnique()
                    .HasDatabaseName("I_TAB_SCHEDULE_NAME");

                b.ToTable("TAB_SCHEDULE", (string)null);

                // IntervalInTicks uses .NET ticks of 100 ns. 36000000000 ticks is 3600 s, so one
                // hour, and 100000000 ticks is 10 s. The three Sync schedules and the two system
                // schedules all run hourly, except SyncEvents, which runs every 10 seconds.
                // StartTimeInTicks is left null in every seed.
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

            // TAB_SYSTEM has no seed rows, and every column except the audit fields is nullable.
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

                b.ToTable("TAB_TRANSPONDEREINSTELLUNGEN");

                // The final digit of each seeded Id equals its TransponderTyp. There is no seed
                // row for type 3, so the Ids skip …0003. The conversion seeds reference these
                // exact Ids, so changing one here also requires changing the conversion rows.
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

                // No index or constraint covers OrderNr. Keeping it unique and gap-free per owner
                // is left to the code that writes the rows.
                b.Property<int>("OrderNr")
                    .HasColumnType("INTEGER");

                // The foreign key is a Guid stored as TEXT. It must match a
                // TAB_TRANSPONDEREINSTELLUNGEN ID, or the insert fails once foreign keys are
                // enforced.
                b.Property<Guid>("RefIdTransponderEinstellungen")
                    .HasColumnType("TEXT");

                b.Property<int>("TransponderKonvertierungstyp")
                    .HasColumnType("INTEGER");

                b.Property<int>("TransponderKonvertierungstypValue")
                    .HasColumnType("INTEGER");
                    
                    b.HasKey("Id");

                // This is a non-unique index on the foreign key, so one settings row may own
                // several conversions. It serves lookups by owner and the cascade delete.
                b.HasIndex("RefIdTransponderEinstellungen");

                b.ToTable("TAB_TRANSPONDERKONVERTIERUNGEN");

                // Each seeded conversion's Id ends in the same digits as the settings Id it
                // references. For example, 00000001-bbbb-…-000000000002 belongs to
                // 00000000-bbbb-…-000000000002. OrderNr starts at 1 within each owner. Hitag and
                // Desfire each have two steps, numbered 1 and 2, and the other types have one.
                // Nothing in the schema makes OrderNr unique per owner, so duplicates would be
                // accepted.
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

                // This is nullable. A null key is stored as NULL, and the schema places no
                // requirement tying it to IsValnemexCryptUsed.
                b.Property<string>("ValnemexCryptKey")
                    .HasColumnType("TEXT");
                    
                    b.HasKey("Id");

                b.ToTable("TAB_VERSCHLUESSELUNG_PHGCRYPT");

                // There is one seed row with the flag false and ValnemexCryptKey left null.
                b.HasData(
                    new
                    {
                        Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                        IsValnemexCryptUsed = false,
                        LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                        LastModifier = "VerschluesselungValnemexCryptSeedData"
                    });
            });

            // The relationship is declared in a second Entity block for the same type, after all
            // tables are defined, so the principal table exists in the model before the foreign
            // key points at it. Both blocks describe one entity.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderKonvertierungenModel", b =>
            {
                // Every conversion row must reference an existing transponder-settings row.
                // Deleting a settings row also deletes all of its conversion rows through the
                // cascade. WithMany() has no argument, so the settings entity has no collection
                // navigation back to its conversions.
                b.HasOne("LORVENIA.Base.Service.DBContext.Configuration.DBModels.DBTransponderEinstellungenModel", "DBTransponderEinstellungenModel")
                    .WithMany()
                    .HasForeignKey("RefIdTransponderEinstellungen")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // This is the only navigation in this model. Code reaches the owning transponder
                // settings from a conversion through it, never the other way round.
                b.Navigation("DBTransponderEinstellungenModel");
            });
        }
    }
}
