using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class RenameEingangPortaktionen : Migration
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // ProductVersion records the EF Core version the model was built with. It is metadata
            // only and creates no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.20");

            // Entities are named by full type name. The blocks up to the profile table declare
            // columns, keys, indexes and seed rows, and the relationships follow in a second set
            // of blocks at the end.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
                {
                    // Keys are Guids stored as TEXT, because SQLite has no Guid type. With
                    // ValueGeneratedOnAdd, EF assigns a new Guid on insert when Id is left at its
                    // default, and an Id set by the caller is kept.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Columns without HasColumnName take the property name. This column is
                    // therefore GALSALIXPersonId, unlike the upper-case ID and the S_ audit columns.
                    b.Property<Guid>("GALSALIXPersonId")
                        .HasColumnType("TEXT");

                    // Comment is the first of the audit columns that every table here repeats:
                    // S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<Guid>("EingangId")
                        .HasColumnType("TEXT");

                    // SQLite has no date type, so LastChange is stored as TEXT. The stored value
                    // carries no time zone, and the seed rows use DateTimeKind.Unspecified.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // LastModifier is the only required audit column. NOT NULL rejects a missing
                    // value but still accepts an empty string. Each seed table fills it with its
                    // own name, e.g. 'EingangDefinitionSeedData'.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // MandantToken is nullable and unindexed on every table, and the schema
                    // neither filters nor constrains by it.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.HasKey("Id");

                    // Both foreign keys have plain indexes. No unique index covers the pair of
                    // person and Eingang, so the same person can be linked to one Eingang more
                    // than once.
                    b.HasIndex("GALSALIXPersonId");

                    b.HasIndex("EingangId");

                    b.ToTable("TAB_GALSALIX_PERSON_EINGANG");
                });

            // A person with a transponder. The person's Eingang links sit in
            // TAB_GALSALIX_PERSON_EINGANG and reach it through the Eingaenge collection.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", b =>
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

                    // Vorname and Nachname are both optional, so a person may exist with neither.
                    b.Property<string>("Nachname")
                        .HasColumnType("TEXT");

                    // TransponderAufdruck is required but not unique, so several persons may carry
                    // the same printed label as long as their codings differ.
                    b.Property<string>("TransponderAufdruck")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("TransponderCodierung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Two persons can never share a TransponderCodierung, and inserting a
                    // duplicate fails on this index. The comparison is on the stored text with
                    // binary collation, so codings that differ only in letter case are distinct.
                    b.HasIndex("TransponderCodierung")
                        .IsUnique();

                    b.ToTable("TAB_GALSALIX_PERSON");
                });

            // Entrance definitions are the kinds of entrance an Eingang can be. The device,
            // parameter, port action and set catalogues all hang off these six seeded rows.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // BL_Type holds an assembly-qualified type name of the form
                    // 'Namespace.TypeName, AssemblyName', as the seed rows show. The seeded
                    // strings match code only while that class keeps its namespace, name and
                    // assembly. Changing the seeded string reaches existing databases as an update
                    // of the row with the same Id.
                    b.Property<string>("BL_Type")
                        .IsRequired()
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nr is an int without an index, and the seeded values run from 1 to 6.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Entrance definition names are unique. Nr has no index, so nothing keeps two
                    // definitions from sharing a number.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGDEFINITION");

                    // Seed rows must give the key explicitly even though Id is value-generated,
                    // and EF matches them to existing rows by that key. A changed value in a row
                    // becomes an update in the next migration. A changed Id becomes a delete plus
                    // an insert, and the delete cascades through every table that refers to the
                    // old Id. LastChange is a fixed constant; a value computed at run time would
                    // differ on every model build and appear as a change each time.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Standard",
                            Nr = 1
                        },
                        new
                        {
                            Id = new Guid("e0200000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_ElektrSchliesszyl, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Elektronischer Schließzylinder",
                            Nr = 2
                        },
                        new
                        {
                            Id = new Guid("e0300000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMApassiv, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "EMA passiv",
                            Nr = 3
                        },
                        new
                        {
                            Id = new Guid("e0400000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMAaktiv, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "EMA aktiv",
                            Nr = 4
                        },
                        new
                        {
                            Id = new Guid("e0500000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Fahrstuhl, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Fahrstuhl",
                            Nr = 5
                        },
                        new
                        {
                            Id = new Guid("e0600000-0000-0000-4000-000000000000"),
                            BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Programmierstation, LORVENIA.Tuercontroller.EingangAdapters",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangDefinitionSeedData",
                            Name = "Programmierstation",
                            Nr = 6
                        });
                });

            // Pairs of entrance definition and device definition that may be combined. Both
            // relations are required.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Each foreign key has its own index because no composite index or alternate
                    // key covers either column.
                    b.HasIndex("RefIdEingangDefinition");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                    // These rows list which device definitions each entrance definition can use.
                    // Standard and EMA passiv allow all three reader and box variants. EMA aktiv
                    // and Fahrstuhl allow only the plain reader and the RS-485 box, Elektronischer
                    // Schließzylinder only the cylinder, and Programmierstation only the plain
                    // reader. The table has no key on the pair, so a repeated pair would be
                    // accepted; the seeds contain none.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-eedd-da10-0000-000000000001"),
                            Comment = "Wandleser mit I/O-Box",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-eedd-da00-0000-000000000002"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-eedd-d020-0000-000000000003"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-eedd-de10-0000-000000000004"),
                            Comment = "Schließzylinder, Türdrücker oder Beschlag",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-da10-0000-000000000004"),
                            Comment = "Wandleser mit I/O-Box",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-eedd-da00-0000-000000000004"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-eedd-d020-0000-000000000004"),
                            Comment = "I/O-Box RS-485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-eedd-da00-0000-000000000001"),
                            Comment = "Wandleser",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangGeraeteDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        });
                });

            // A configured entrance within one profile, built from one entrance definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Bezeichnung is optional here, while Name is required and unique per profile.
                    b.Property<string>("Bezeichnung")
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Both foreign keys are required Guids, and each relation cascades from its
                    // principal.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    // RefTokenGlobalEingang is nullable text with no index and no foreign key, so
                    // nothing checks what it refers to.
                    b.Property<string>("RefTokenGlobalEingang")
                        .HasColumnType("TEXT");

                    b.Property<string>("Symbol")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // RefIdProfilTuercontroller is never the leading column of the composite
                    // indexes, so profile lookups need this index.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Names are unique per profile, not globally. Two profiles may each have an
                    // Eingang called the same, but a duplicate within one profile fails on insert.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // This composite index also serves the foreign key to the entrance definition,
                    // which is why that column has no single-column index. It constrains nothing:
                    // several Eingang rows of one profile may use the same definition.
                    b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

                    b.ToTable("TAB_EINGANG");
                });

            // Which parameter definitions each entrance definition offers. Values for a configured
            // Eingang live in TAB_EINGANGPARAMETER.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // Id stays the primary key that foreign keys point to. The alternate key below
                    // only adds a second unique constraint and is not referenced by any
                    // relationship here.
                    b.HasKey("Id");

                    // One row per pair of entrance definition and parameter definition. As key
                    // columns, neither can be changed on a tracked entity. The key's leading
                    // column also serves the foreign key to the entrance definition, so only
                    // RefIdParameterDefinition gets an index of its own.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

                    b.HasIndex("RefIdParameterDefinition");

                    b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                    // These rows list which parameters each entrance definition offers. Standard
                    // gets Nr 1 to 4, Elektronischer Schließzylinder gets Nr 3, and EMA passiv
                    // gets Nr 3 and 4. EMA aktiv, Fahrstuhl and Programmierstation get none. The
                    // alternate key allows each pair once.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000001"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0001-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000002"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0002-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0000-0000-bbbb-000000000004"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0004-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0000-0000-bbbb-000000000003"),
                            LastChange = new DateTime(2021, 9, 3, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangParameterDefinitionSeedData",
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdParameterDefinition = new Guid("00000000-0004-0000-bbbb-000000000000")
                        });
                });

            // Parameter values set on one configured Eingang, at most one per parameter
            // definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsActive has no database default here. A new entity starts as false unless
                    // code sets it, and IsActiveStandard of the definition is not applied by the
                    // schema.
                    b.Property<bool>("IsActive")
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // Value is stored per Eingang without any check against ValueMin and ValueMax
                    // of the parameter definition. As an int it also covers only part of SQLite's
                    // 64-bit INTEGER range.
                    b.Property<int>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // RefIdParameterDefinition is second in the unique index and needs its own
                    // index for its foreign key.
                    b.HasIndex("RefIdParameterDefinition");

                    // A configured Eingang holds at most one value per parameter definition, and a
                    // second row for the same pair fails on insert. The unique index leads with
                    // RefIdEingang and so also serves that foreign key.
                    b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGPARAMETER");
                });

            // Per entrance definition, which port actions it uses, in what order, and how many
            // port mappings each may get.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The same port action can have different counts on different entrance
                    // definitions. 'Transponder-Schreiben erfolgreich signalisieren' has
                    // AutomappingAnzahl 0 on Standard and EMA passiv but 2 on Programmierstation,
                    // with MaxAnzahl 2 everywhere.
                    b.Property<int>("AutomappingAnzahl")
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

                    b.Property<int>("MaxAnzahl")
                        .HasColumnType("INTEGER");

                    // Seeded MinAnzahl is 0 or 1, and MaxAnzahl is 1 or 2. The int columns accept
                    // any value, including a MinAnzahl above MaxAnzahl or a negative count.
                    b.Property<int>("MinAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Sortierung is neither unique nor dense. Standard uses 50 for both 'Türrelais
                    // schalten' and 'Türrelais dauerfrei schalten', and 100 for both alarm rows.
                    // Ordering by this column alone therefore leaves ties in no defined order.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The alternate key allows each port action at most once per entrance
                    // definition, and a second row with the same pair fails on the unique
                    // constraint. How many port mappings the action may get is held in MinAnzahl
                    // and MaxAnzahl, not by repeating the row. Both columns are key values, so EF
                    // refuses to change them on a tracked entity; pointing a row elsewhere takes a
                    // delete and an insert.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

                    // RefIdPortaktionDefinition is the second column of the alternate key and
                    // cannot use it for lookups on its own, so the foreign key needs this separate
                    // index. Lookups by entrance definition use the key itself.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                    // These rows give, per entrance definition, the port actions it uses and how
                    // many port mappings each may get. Every seeded row keeps MinAnzahl <=
                    // AutomappingAnzahl <= MaxAnzahl. For example, 'Zutritt verweigert
                    // signalisieren (Seq)' has 0, 2 and 2, and 'Sabotageport IOBox überwachen' has
                    // 0, 0 and 1. The schema checks none of these relations. Each seeded Id
                    // combines the entrance definition's first group with the port action's second
                    // group; e0100000-0101-… joins e0100000-…-4000-… with ffffffff-0101-….
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0100000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0100000-0005-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0100000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0100000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0100000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0100000-0109-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Sabotageport IOBox überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            Sortierung = 82
                        },
                        new
                        {
                            Id = new Guid("e0100000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0100000-0016-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Alarm signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0100000-0102-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrückmelder überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0100000-0106-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Tasterport überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            Sortierung = 90
                        },
                        new
                        {
                            Id = new Guid("e0100000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 300
                        },
                        new
                        {
                            Id = new Guid("e0100000-0003-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Standardeingang Türrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0100000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 110
                        },
                        new
                        {
                            Id = new Guid("e0100000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0100000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Standardeingang Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 130
                        },
                        new
                        {
                            Id = new Guid("e0200000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0200000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Eingang mit elektr. Schließzylinder Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0200000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0200000-0041-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Eingang mit elektr. Schließzylinder Funkverbindung schließen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000"),
                            Sortierung = 999
                        },
                        new
                        {
                            Id = new Guid("e0300000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0300000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0300000-0005-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0300000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0300000-0001-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0300000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0300000-0109-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "Standardeingang Sabotageport IOBox überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            Sortierung = 82
                        },
                        new
                        {
                            Id = new Guid("e0300000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Alarm signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            Sortierung = 100
                        },
                        new
                        {
                            Id = new Guid("e0300000-0106-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "EMApassiv Tasterport überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            Sortierung = 90
                        },
                        new
                        {
                            Id = new Guid("e0300000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 300
                        },
                        new
                        {
                            Id = new Guid("e0300000-0003-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv Türrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0300000-0302-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv EMA Status ueberwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0300000-0018-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMApassiv EMA scharf signalisieren ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0300000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 0,
                            Comment = "EMApassiv Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 110
                        },
                        new
                        {
                            Id = new Guid("e0300000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 120
                        },
                        new
                        {
                            Id = new Guid("e0300000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMApassiv Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 130
                        },
                        new
                        {
                            Id = new Guid("e0400000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0400000-0008-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "EMAaktiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED'",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0400000-0302-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA Status ueberwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            Sortierung = 60
                        },
                        new
                        {
                            Id = new Guid("e0400000-0018-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA scharf signalisieren ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            Sortierung = 70
                        },
                        new
                        {
                            Id = new Guid("e0400000-0009-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA scharf schalten (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000"),
                            Sortierung = 71
                        },
                        new
                        {
                            Id = new Guid("e0400000-0306-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "EMAaktiv EMA Meldelinie überwachen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000"),
                            Sortierung = 72
                        },
                        new
                        {
                            Id = new Guid("e0500000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Ausweis lesen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0500000-0004-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Zutritt frei signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            Sortierung = 20
                        },
                        new
                        {
                            Id = new Guid("e0500000-0031-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Fahrstuhlrelais ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0500000-0006-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Zutritt Dauerfrei signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0500000-0033-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Fahrstuhl Fahrstuhlrelais dauerfrei schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000"),
                            Sortierung = 50
                        },
                        new
                        {
                            Id = new Guid("e0600000-0101-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Ausweis lesen",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 1,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            Sortierung = 10
                        },
                        new
                        {
                            Id = new Guid("e0600000-0205-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Transponder-Schreiben erfolgreich signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            Sortierung = 30
                        },
                        new
                        {
                            Id = new Guid("e0600000-0208-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 1xHupe, 1xLED",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            Sortierung = 40
                        },
                        new
                        {
                            Id = new Guid("e0600000-0209-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer) 1xHupe, 1xLED",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            Sortierung = 110
                        },
                        new
                        {
                            Id = new Guid("e0600000-0108-0000-6000-000000000000"),
                            AutomappingAnzahl = 1,
                            Comment = "Programmierstation Sabotageport Wandleser überwachen",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 1,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            Sortierung = 80
                        },
                        new
                        {
                            Id = new Guid("e0600000-0017-0000-6000-000000000000"),
                            AutomappingAnzahl = 2,
                            Comment = "Programmierstation Alarm signalisieren (Seq)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "EingangPortaktionDefinitionSeedData",
                            MaxAnzahl = 2,
                            MinAnzahl = 0,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            Sortierung = 100
                        });
                });

            // A configured mapping that places one port action of an Eingang on a port action of a
            // device.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Dauer is stored per mapping as an int. The schema does not keep it inside
                    // DauerMin and DauerMax of the module port action. SQLite's INTEGER holds 64
                    // bits, so only values within int range read back into this property.
                    b.Property<int>("Dauer")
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // RefIdGeraet names the configured device, and RefIdModulPortaktionDefinition
                    // names the port and action on a device definition. The schema does not check
                    // that the device's own definition is the one that port belongs to.
                    b.Property<Guid>("RefIdGeraet")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdModulPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // RefIdEingang and RefIdGeraet are second columns in the composite indexes
                    // below, so each needs its own index for its foreign key.
                    b.HasIndex("RefIdEingang");

                    b.HasIndex("RefIdGeraet");

                    b.HasIndex("RefIdModulPortaktionDefinition");

                    // This index is not unique, so the same entrance-level definition may be
                    // mapped several times on one Eingang. For example, 'Zutritt verweigert
                    // signalisieren (Seq) 1xHupe, 1xLED' allows MaxAnzahl 2. The schema itself
                    // enforces no count; limiting repeats to MaxAnzahl is left to whatever writes
                    // these rows. The index leads with the definition and so also serves that
                    // foreign key.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

                    // Same definition paired with the device, for finding which mappings of a
                    // definition sit on a given device. Like the index above, it places no limit
                    // on repeats.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

                    b.ToTable("TAB_EINGANGPORTAKTION");
                });

            // A configured device within one profile, an instance of one device definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Adresse is required text and is unique per profile together with
                    // RefIdProfilTuercontroller.
                    b.Property<string>("Adresse")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Beschriftung")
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

                    // Beschriftung and Montageort are optional labels without indexes.
                    b.Property<string>("Montageort")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.HasIndex("RefIdProfilTuercontroller");

                    // A device address is unique within a profile, and another profile may reuse
                    // it. Adresse is compared as stored text under SQLite's default binary
                    // collation, so '1' and '01' count as different addresses, and so do values
                    // differing only in letter case.
                    b.HasIndex("Adresse", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Device names are unique per profile in the same way, again compared as exact
                    // text.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    b.ToTable("TAB_GERAET");
                });

            // Device definitions are the kinds of device that can be configured, each tied to one
            // hardware definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // GeraeteTyp is a plain int. The seeds use 0, 1 and 2, and two definitions
                    // share 2.
                    b.Property<int>("GeraeteTyp")
                        .HasColumnType("INTEGER");

                    // IstAdresseFest is a nullable bool stored as INTEGER, so it has three states:
                    // null, 0 and 1. Every seeded row holds null, and code that reads it must
                    // allow for that.
                    b.Property<bool?>("IstAdresseFest")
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

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Every device definition belongs to exactly one hardware definition. The
                    // relation is required and cascades.
                    b.Property<Guid>("RefIdHardwareDefinition")
                        .HasColumnType("TEXT");

                    // Sortierung is neither unique nor indexed.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    // StandardAdresse is optional text, and no relation to Adresse on TAB_GERAET
                    // is enforced.
                    b.Property<string>("StandardAdresse")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Device definition names are unique, while Nr and Sortierung are not indexed.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("RefIdHardwareDefinition");

                    b.ToTable("TAB_GERAETEDEFINITION");

                    // These are the device definitions, and all four point at the one RS485
                    // hardware row. Sortierung (4, 1, 2, 3) orders them independently of Nr (1 to
                    // 4). IstAdresseFest and StandardAdresse are left out, so both are null in
                    // every seeded row.
                    b.HasData(
                        new
                        {
                            Id = new Guid("da100fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 2,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Wandleser mit I/O-Box",
                            Nr = 1,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 4
                        },
                        new
                        {
                            Id = new Guid("da000fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Wandleser",
                            Nr = 2,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 1
                        },
                        new
                        {
                            Id = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "I/O-Box RS-485",
                            Nr = 3,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 2
                        },
                        new
                        {
                            Id = new Guid("de100fff-ffff-0000-1000-000000000000"),
                            GeraeteTyp = 2,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "GeraeteDefinitionSeedData",
                            Name = "Schließzylinder, Türdrücker oder Beschlag",
                            Nr = 4,
                            RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Sortierung = 3
                        });
                });

            // Hardware definitions are referenced by device definitions through
            // RefIdHardwareDefinition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // HAL_Type has the same assembly-qualified 'Namespace.TypeName, AssemblyName'
                    // form as BL_Type on entrance definitions. It is required, so a hardware row
                    // cannot exist without it, although an empty string still passes NOT NULL.
                    b.Property<string>("HAL_Type")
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Hardware definition names are unique.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_HARDWAREDEFINITION");

                    // This is the only hardware definition. Every seeded device definition refers
                    // to its Id, so deleting it or changing its key cascades into all device-side
                    // seed data.
                    b.HasData(
                        new
                        {
                            Id = new Guid("a4850000-0000-0000-0000-000000000000"),
                            Comment = "RS485 an Bus direkt am TC",
                            HAL_Type = "LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485, LORVENIA.Tuercontroller.HardwareAdapter.RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "HardwareDefinitionSeedData",
                            Name = "RS485"
                        });
                });

            // Ports of one device definition, numbered by PortNr.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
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

                    // PortBeschreibung is optional free text and not unique; both readers use
                    // 'Ausweisleser' for port 0.
                    b.Property<string>("PortBeschreibung")
                        .HasColumnType("TEXT");

                    // PortNr is an int with no range or uniqueness constraint. Seeded values are
                    // 0, 1, 2, 4, 11 to 14, 21 to 25 and 99.
                    b.Property<int>("PortNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Only the foreign key is indexed. No index covers the pair of device
                    // definition and PortNr, so a second port with the same PortNr on one device
                    // definition would be accepted.
                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_MODULPORTDEFINITION");

                    // These rows list the ports of each device definition. PortNr repeats across
                    // device definitions (0, 1, 2, 4 and 25 exist on both readers) but is unique
                    // within each one in the seeds. The first Id group keeps the device
                    // definition's leading characters and ends in the PortNr; for example,
                    // d0200013-… is PortNr 13 of 'I/O-Box RS-485'.
                    b.HasData(
                        new
                        {
                            Id = new Guid("da100000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED gruen",
                            PortNr = 1,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an VoxioLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100011-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 1 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 1 ST1 (1-3) I2C-Box",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 2 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 2 ST2 (1-3) I2C-Box",
                            PortNr = 12,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 1 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 1 ST2 (6,7) I2C-Box",
                            PortNr = 21,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100022-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 2 an I/O-Box I2C",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 2 ST1 (6,7) I2C-Box",
                            PortNr = 22,
                            RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED gruen",
                            PortNr = 1,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an WandLeser",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 1 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 1 (REL1 ST5)",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 2 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 2 (REL2 ST6)",
                            PortNr = 12,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 3 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 3 (REL3 ST7)",
                            PortNr = 13,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Ausgang 4 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Relais 4 (REL4 ST8)",
                            PortNr = 14,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 1 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 1 (E1 ST12)",
                            PortNr = 21,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200022-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 2 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 2 (E2 ST11)",
                            PortNr = 22,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 3 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 3 (E3 ST10)",
                            PortNr = 23,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            Comment = "Dig. Eingang 4 an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Digitaler Eingang 4 (E4 ST9)",
                            PortNr = 24,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200025-ffff-0000-3000-000000000000"),
                            Comment = "Sabotagekontakt an I/O-Box RS485",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Sabotagekontakt",
                            PortNr = 25,
                            RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100000-ffff-0000-3000-000000000000"),
                            Comment = "EingabeIM an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Ausweisleser",
                            PortNr = 0,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100011-ffff-0000-3000-000000000000"),
                            Comment = "LED grün an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Kupplung",
                            PortNr = 11,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100002-ffff-0000-3000-000000000000"),
                            Comment = "LED rot an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "LED rot",
                            PortNr = 2,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100004-ffff-0000-3000-000000000000"),
                            Comment = "Hupe an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Hupe",
                            PortNr = 4,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100099-ffff-0000-3000-000000000000"),
                            Comment = "Funkverbindung an elektr. Schließzylinder",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortDefinitionSeedData",
                            PortBeschreibung = "Funkverbindung",
                            PortNr = 99,
                            RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000")
                        });
                });

            // Port actions a port supports, together with the allowed duration range for each.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<int>("DauerMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerMin")
                        .HasColumnType("INTEGER");

                    // DauerStandard, DauerMin and DauerMax are separate ints. The schema does not
                    // keep the default between the two bounds; only the seed values do.
                    b.Property<int>("DauerStandard")
                        .HasColumnType("INTEGER");

                    // DauerTyp is a plain int. The seeds use 0, 1, 3 and 4, and 4 occurs only for
                    // 'Funkverbindung schließen' on port 99 of the cylinder.
                    b.Property<int>("DauerTyp")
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

                    // ModulAktionTyp is 0 or 1 in the seeds, and the value follows the port. On
                    // 'Wandleser mit I/O-Box', ports 11, 12, 21 and 22 use 0, while ports 0, 1, 2,
                    // 4 and 25 use 1. On the cylinder, port 11 uses 0 and the others use 1.
                    b.Property<int>("ModulAktionTyp")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdModulPortDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Each port offers a given port action at most once. For example, port 11 of
                    // 'Wandleser mit I/O-Box' carries Nr 1 and Nr 3, but it could not carry Nr 1
                    // twice. The key's leading column also serves as the index for the port
                    // foreign key, and neither column can be changed on a tracked entity.
                    b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

                    // The port action column is second in the alternate key, so its foreign key
                    // gets this separate index.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                    // These rows give the port actions each port offers, with the permitted
                    // duration range. Where a range is set, the seeds keep DauerMin <=
                    // DauerStandard <= DauerMax: 1 <= 5 <= 255 for the door relay on port 11, 1 <=
                    // 3 <= 6 for 'Zutritt verweigert' on the red LED, and 1 <= 3 <= 60 for the
                    // repeated-failure signal. Many rows hold 0, 0, 0 even where DauerTyp is 1 or
                    // 3, so an all-zero range does not imply DauerTyp 0. One action can be offered
                    // by several ports of one device, e.g. Nr 31 on RS-485 ports 11 to 14.
                    b.HasData(
                        new
                        {
                            Id = new Guid("da100011-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 11 Türrelais schalten (Zeit)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100011-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 11 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 21 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100021-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 21 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 SabotageAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100012-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 12 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100022-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box I2C Port 22 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("da100022-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0004-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0018-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein (Zeitdauer)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0005-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0006-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100000-0101-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100025-0108-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100001-0205-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0205-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0208-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0208-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100002-0209-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da100004-0209-0000-9000-000000000000"),
                            Comment = "VoxioLeser Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Türrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 21 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 SabotageAlarm  (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200022-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 22 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200022-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0001-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Türrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0003-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Türrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-0102-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 23 Türrückmelder überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0010-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 TuerOffenAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0013-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 SabotageAlarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0016-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Alarm (Zeit) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0019-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Port schalten (Zeit)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0020-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Port schalten (Seq)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-0106-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 24 Taster überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200025-0109-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 25 Sabotagekontakt überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0109-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200021-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 21 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200023-0302-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 23 EMA Status ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200024-0306-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 24 EMA Meldelinie ueberwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0009-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 EMA scharf schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0031-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais schalten",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200011-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200012-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200013-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("d0200014-0033-0000-9000-000000000000"),
                            Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais Dauerfrei schalten",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0004-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0005-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0008-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000000-0101-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000025-0108-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000025-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0006-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0014-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0011-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0017-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0018-0000-9000-000000000000"),
                            Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein(Zeitdauer)",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000001-0205-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq) (LED grün)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0205-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0205-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0208-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0208-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 1,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000002-0209-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (LED rot)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("da000004-0209-0000-9000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Hupe)",
                            DauerMax = 60,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0209-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100011-0001-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 11 Türrelais kuppeln",
                            DauerMax = 255,
                            DauerMin = 1,
                            DauerStandard = 5,
                            DauerTyp = 1,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 0,
                            RefIdModulPortDefinition = new Guid("de100011-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100002-0008-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 2 Zuttritt verweigert (LED rot)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100002-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100004-0008-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 4 Zuttritt verweigert (Hupe)",
                            DauerMax = 6,
                            DauerMin = 1,
                            DauerStandard = 3,
                            DauerTyp = 3,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100004-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100000-0101-0000-9000-000000000000"),
                            Comment = "Schließzylinder Port 0 Ausweis lesen",
                            DauerMax = 0,
                            DauerMin = 0,
                            DauerStandard = 0,
                            DauerTyp = 0,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100000-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("de100099-0041-0000-9000-000000000000"),
                            Comment = "Schließzylinder Funkverbindung schließen",
                            DauerMax = 50,
                            DauerMin = 0,
                            DauerStandard = 8,
                            DauerTyp = 4,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ModulPortaktionDefinitionSeedData",
                            ModulAktionTyp = 1,
                            RefIdModulPortDefinition = new Guid("de100099-ffff-0000-3000-000000000000"),
                            RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000")
                        });
                });

            // Parameters that entrance definitions may offer, with their value range and default.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsActivable and IsActiveStandard are bools stored as INTEGER 0 or 1.
                    b.Property<bool>("IsActivable")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActiveStandard")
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

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueMax")
                        .HasColumnType("INTEGER");

                    // ValueMin, ValueMax and ValueStandard are independent ints. The schema does
                    // not keep ValueMin <= ValueStandard <= ValueMax; the seeds do.
                    b.Property<int>("ValueMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueStandard")
                        .HasColumnType("INTEGER");

                    // ValueTyp is a plain int; the seeds use 0 and 1.
                    b.Property<int>("ValueTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Parameter definitions are unique by Name and, unlike most other definition
                    // tables here, also by Nr.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PARAMETERDEFINITION");

                    // These are the parameter definitions with their value range and default, and
                    // each seeded default lies inside its range. Nr 1 has 0 in 0..600, Nr 2 has 30
                    // in 1..600, and Nr 3 has 60 in 1..3600. Nr 4 has ValueTyp 0 and the range
                    // 0..0. All four are activable, and only Nr 1 is active by default.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0001-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Verzögere Alarm bei unberechtigter Türöffnung",
                            Nr = 1,
                            ValueMax = 600,
                            ValueMin = 0,
                            ValueStandard = 0,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0002-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Türöffnungsdauer überwachen bei berechtigter Türöffnung",
                            Nr = 2,
                            ValueMax = 600,
                            ValueMin = 1,
                            ValueStandard = 30,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0003-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Zutrittswiederholverzögerung",
                            Nr = 3,
                            ValueMax = 3600,
                            ValueMin = 1,
                            ValueStandard = 60,
                            ValueTyp = 1
                        },
                        new
                        {
                            Id = new Guid("00000000-0004-0000-bbbb-000000000000"),
                            IsActivable = true,
                            IsActiveStandard = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ParameterDefinitionSeedData",
                            Name = "Programmierstation",
                            Nr = 4,
                            ValueMax = 0,
                            ValueMin = 0,
                            ValueStandard = 0,
                            ValueTyp = 0
                        });
                });

            // The catalogue of port actions, identified by Nr.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Only Nr is unique for port action definitions. Name has no index, so two
                    // actions may share a name.
                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PORTAKTIONDEFINITION");

                    // This is the global catalogue of port actions, shared by all entrance and
                    // module definitions. Nr is unique, and its values have gaps: there is no 12,
                    // 15, 21 to 30 or 32. The Id's second group repeats Nr as digits, so Nr 302 is
                    // ffffffff-0302-…. The order of rows in this list has no effect, because rows
                    // are matched by Id.
                    b.HasData(
                        new
                        {
                            Id = new Guid("ffffffff-0000-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port aus",
                            Nr = 0
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0001-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Zeitdauer ein",
                            Nr = 1
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0002-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Sequenz ein",
                            Nr = 2
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0003-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuerrelais Dauerfrei ein",
                            Nr = 3
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0004-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt frei signalisieren ein (Zeitdauer)",
                            Nr = 4
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0005-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt frei signalisieren ein (Sequenz)",
                            Nr = 5
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0006-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt Dauerfrei signalisieren ein",
                            Nr = 6
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0007-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt verweigert signalisieren ein (Zeitdauer)",
                            Nr = 7
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0008-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Zutritt verweigert signalisieren ein (Sequenz)",
                            Nr = 8
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0009-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA scharf schalten",
                            Nr = 9
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0010-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuer geoeffnet Alarm signalisieren ein (Zeitdauer)",
                            Nr = 10
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0011-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Tuer geoeffnet Alarm signalisieren ein (Sequenz)",
                            Nr = 11
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0013-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotagealarm signalisieren ein (Zeitdauer)",
                            Nr = 13
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0014-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotagealarm signalisieren ein (Sequenz)",
                            Nr = 14
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0016-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Alarm signalisieren ein (Zeitdauer)",
                            Nr = 16
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0017-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Alarm signalisieren ein (Sequenz)",
                            Nr = 17
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0018-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein (Zeitdauer)",
                            Nr = 18
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0019-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port einschalten (Zeitdauer)",
                            Nr = 19
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0020-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port einschalten (Sequenz)",
                            Nr = 20
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0031-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Fahrstuhlrelais ein (Zeitdauer)",
                            Nr = 31
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0033-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Fahrstuhlrelais Dauerfrei ein",
                            Nr = 33
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0041-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Verbindung schliessen",
                            Nr = 41
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0101-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Ausweis lesen",
                            Nr = 101
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0102-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Türrückmelder überwachen",
                            Nr = 102
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0106-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Türtaster",
                            Nr = 106
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0108-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotage überwachen",
                            Nr = 108
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0109-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Sabotage2 überwachen",
                            Nr = 109
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0110-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Port auf geschlossen ueberwachen",
                            Nr = 110
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0302-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA Status ueberwachen",
                            Nr = 302
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0306-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "EMA Meldelinie ueberwachen",
                            Nr = 306
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0205-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben erfolgreich signalisieren (Sequenz)",
                            Nr = 205
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0208-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben fehlgeschlagen signalisieren (Sequenz)",
                            Nr = 208
                        },
                        new
                        {
                            Id = new Guid("ffffffff-0209-0000-5000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionDefinitionSeedData",
                            Name = "Karte schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            Nr = 209
                        });
                });

            // Link table between port action sets and the entrance port action definitions they
            // contain.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionsetDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A port action definition may belong to several sets, but only once to each.
                    // EMA passiv's 'Alarm (Zeit)' row, for example, is in both set Nr 3 and set Nr
                    // 4. Both columns are key values, so moving a member to another set means
                    // deleting the link and inserting a new one.
                    b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

                    // The set column is second in the alternate key and needs its own index for
                    // the foreign key.
                    b.HasIndex("RefIdPortaktionsetDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                    // These rows are the members of each port action set. In the seeds a set only
                    // groups port action definitions of its own entrance definition; for example,
                    // Standard's 'Zutritt frei ein' holds 'Türrelais schalten' and both 'Zutritt
                    // frei signalisieren' rows. Nothing in the schema ties the member's entrance
                    // definition to the set's, so a link across definitions would be accepted.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0005-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0005-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0016-0003-8000-000000000000"),
                            Comment = "Alarm (Zeit) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0003-0006-8000-000000000000"),
                            Comment = "Dauerfrei Relais ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0003-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0100000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-0041-0002-8000-000000000000"),
                            Comment = "Funkverbindung schließen",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0200000-0041-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0001-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Türrelais schalten",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0001-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0005-0001-8000-000000000000"),
                            Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0005-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0003-8000-000000000000"),
                            Comment = "Alarm (Zeit) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0016-0004-8000-000000000000"),
                            Comment = "Alarm signalisieren ein nur Relaise (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0004-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0003-0006-8000-000000000000"),
                            Comment = "Dauerfrei Relais ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0003-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0018-0007-8000-000000000000"),
                            Comment = "EMA scharf signalisieren ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0018-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0007-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0300000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0008-0002-8000-000000000000"),
                            Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0008-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0002-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0009-0005-8000-000000000000"),
                            Comment = "EMA scharf schalten (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0009-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0005-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-0018-0007-8000-000000000000"),
                            Comment = "EMA scharf signalisieren ein (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0400000-0018-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0007-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0031-0001-8000-000000000000"),
                            Comment = "Fahrstuhlrelais ein (Zeitdauer)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0031-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0004-0001-8000-000000000000"),
                            Comment = "Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0004-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0006-0006-8000-000000000000"),
                            Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0006-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-0033-0006-8000-000000000000"),
                            Comment = "Fahrstuhlrelais dauerfrei ein",
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0500000-0033-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0205-0008-8000-000000000000"),
                            Comment = "Transponder-Schreiben erfolgreich signalisieren (Seq) 2x",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0205-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0008-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0208-0009-8000-000000000000"),
                            Comment = "Transponder-Schreiben fehlgeschlagen signalisieren (Seq) 2x",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0208-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0009-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0209-0010-8000-000000000000"),
                            Comment = "Transponder-Schreiben nach Wiederholung fehlgeschlagen signalisieren (Zeitdauer)",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0209-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0010-7000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-0017-0003-8000-000000000000"),
                            Comment = "Alarm (Seq) signalisieren",
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
                            RefIdEingangPortaktionDefinition = new Guid("e0600000-0017-0000-6000-000000000000"),
                            RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0003-7000-000000000000")
                        });
                });

            // Named sets of entrance port actions, numbered per entrance definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Nr is unique only within one entrance definition. Nr 1 'Zutritt frei ein'
                    // exists for Standard, Elektronischer Schließzylinder, EMA passiv and
                    // Fahrstuhl. Because Nr is part of an alternate key, EF will not change it on
                    // a tracked set.
                    b.HasAlternateKey("Nr", "RefIdEingangDefinition");

                    // RefIdEingangDefinition is the second column of the alternate key, so lookups
                    // by entrance definition alone need this separate index.
                    b.HasIndex("RefIdEingangDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                    // These are the sets per entrance definition. The same Nr carries the same
                    // Name on every definition that has it: 1 'Zutritt frei ein', 2 'Zutritt
                    // verweigern ein', 3 'Alarm signalisieren ein', 6 'Dauerfreigabe ein', and 8
                    // to 10 for transponder writing. Each seeded Id keeps the entrance
                    // definition's first group and shows Nr in its third group, so Nr 10 of
                    // Standard is e0100000-ffff-0010-….
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0100000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0100000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0200000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0007-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein",
                            Nr = 7,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0004-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren nur Relaise",
                            Nr = 4,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0300000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0002-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt verweigern ein",
                            Nr = 2,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0005-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Ema scharf schalten",
                            Nr = 5,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0400000-ffff-0007-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "EMA scharf signalisieren ein",
                            Nr = 7,
                            RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-ffff-0001-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Zutritt frei ein",
                            Nr = 1,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0500000-ffff-0006-7000-000000000000"),
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Dauerfreigabe ein",
                            Nr = 6,
                            RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0008-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben erfolgreich",
                            Nr = 8,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0009-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            Nr = 9,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0010-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            Nr = 10,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        },
                        new
                        {
                            Id = new Guid("e0600000-ffff-0003-7000-000000000000"),
                            LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "PortaktionsetDefinitionSeedData",
                            Name = "Alarm signalisieren ein",
                            Nr = 3,
                            RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
                        });
                });

            // Door controller profiles. Eingang and device rows are grouped under exactly one
            // profile each.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsStandard is a bool stored as INTEGER 0 or 1.
                    b.Property<bool>("IsStandard")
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

                    b.HasKey("Id");

                    // Profile names are unique, and the seeded profile already uses 'Standard'.
                    b.HasIndex("Bezeichnung")
                        .IsUnique();

                    b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                    // This is the single seeded profile, 'Standard', with IsStandard set. The
                    // schema does not limit IsStandard = true to one row.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-c000-000000000001"),
                            Bezeichnung = "Standard",
                            IsStandard = true,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "ProfilTuercontrollerSeedData"
                        });
                });

            // Relationships. Every one below is required and cascades on delete, so a delete
            // spreads along every arrow in this list. No relationship in this model uses Restrict
            // or SetNull, so nothing here blocks a delete that still has dependents.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
                {
                    // Person links cascade from the person: deleting a DBBMLPersonModel removes
                    // its rows here. The inverse collection is named Eingaenge, so a loaded person
                    // can reach its links without a separate query.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", "GalsalixPerson")
                        .WithMany("Eingaenge")
                        .HasForeignKey("GALSALIXPersonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // WithMany() gives DBEingangModel no navigation back to these links, so
                    // finding the persons of an Eingang takes a query on EingangId. Deleting the
                    // Eingang deletes its links but leaves the persons in TAB_GALSALIX_PERSON.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "Eingang")
                        .WithMany()
                        .HasForeignKey("EingangId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    // Both sides of this pairing cascade. Deleting either a device definition or
                    // an entrance definition drops the pairing rows without touching the other
                    // side.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    // Deleting an entrance definition removes every Eingang built on it, in every
                    // profile, and with those rows their parameter values, port actions and person
                    // links. The definition's own catalogue rows are removed as well: its device
                    // pairings, parameter rows, port action rows and sets.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A profile owns its Eingang rows, and deleting the profile deletes them. No
                    // rule in this model keeps the seeded 'Standard' profile from being deleted.
                    // Deleting it empties TAB_EINGANG and TAB_GERAET of everything configured
                    // under it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    // Deleting a parameter definition removes it from every entrance definition
                    // here. Through the relationship on DBEingangParameterModel it also removes
                    // every stored value of it on configured Eingang rows.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    // Parameter values live and die with their Eingang; nothing keeps a value
                    // whose Eingang is gone.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    // Removing an entrance definition drops its port action catalogue here. That
                    // in turn removes its rows in
                    // TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION and every
                    // TAB_EINGANGPORTAKTION row built from them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Port action definitions are shared by all entrance definitions. Deleting
                    // one, for example Nr 101 'Ausweis lesen', removes its six rows here, one per
                    // seeded entrance definition. It also removes its three module-level rows in
                    // TAB_MODULPORTAKTIONDEFINITION. Through both of those it removes the set
                    // links and every configured Eingang port action that used it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Every foreign key of an Eingang port action cascades. A row disappears when its
            // Eingang, its device, its entrance-level definition or its module-level definition is
            // deleted. A profile reaches these rows along two paths, one through TAB_EINGANG and
            // one through TAB_GERAET. SQLite accepts such converging cascade paths, but some other
            // database providers refuse them when the tables are created.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // An Eingang port action records both the entrance-level definition and the
                    // module-level definition it was mapped from. Losing either one removes the
                    // configured row.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a device removes every Eingang port action mapped onto it, even
                    // though the Eingang itself remains.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraet")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    // Deleting a device definition deletes every configured device of that kind in
                    // all profiles, together with the Eingang port actions mapped onto those
                    // devices.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Devices belong to a profile in the same way. Together with the profile
                    // relationship on DBEingangModel, a profile delete removes both rows that an
                    // Eingang port action joins.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // All four seeded device definitions point at the single RS485 hardware row. Deleting
            // that row cascades into all device-side tables. First TAB_GERAETEDEFINITION goes,
            // then TAB_MODULPORTDEFINITION, TAB_EINGANGGERAETEDEFINITION and TAB_GERAET. The port
            // definitions take TAB_MODULPORTAKTIONDEFINITION with them. Both the module port
            // actions and the devices then take every TAB_EINGANGPORTAKTION row, while the Eingang
            // rows themselves stay.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdHardwareDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    // Port definitions belong to exactly one device definition and are deleted
                    // with it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    // A module port action pairs one port with one port action. Deleting either
                    // side deletes the pairing and, through TAB_EINGANGPORTAKTION, the configured
                    // mappings that used it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    // Link rows only group existing entrance port action definitions into sets.
                    // They cascade from both the set and the member, so removing either one
                    // removes the link and nothing else.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionsetDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    // A set belongs to one entrance definition and is removed with it, together
                    // with its link rows.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
