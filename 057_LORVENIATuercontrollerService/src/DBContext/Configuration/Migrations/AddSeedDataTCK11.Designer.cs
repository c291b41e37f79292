using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddSeedDataTCK11 : Migration
    {

        /// <summary>
        /// Describes the whole configuration model as it stands once this migration has been
        /// applied, including every seed row. The EF tools treat this as the recorded state of the
        /// database at this point. A hand edit here that the migration does not also carry out
        /// leaves that record and the real schema apart. Any later migration is then computed from
        /// a state the database never had.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version the snapshot was written with. It is metadata only and
            // does not choose the version used at run time.
            modelBuilder.HasAnnotation("ProductVersion", "3.1.4");

            // Entrance types. Entities are named by string rather than by CLR type, so this
            // snapshot keeps building after the model classes change. On the database side, tables
            // are matched by the name given in ToTable. The seed ids here are repeated in the seed
            // rows of four other tables, so any change to them has to be made in all of those
            // tables at once. Deleting an entrance type cascades to its device links, parameter
            // links, port actions, sets and all configured entrances of that type.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
                {
                    // Every table here is keyed on a Guid stored as TEXT, because SQLite has no
                    // native Guid type. ValueGeneratedOnAdd lets EF assign a new Guid when an
                    // entity is added with Guid.Empty as its key. HasData does not use that
                    // generator: every seed row must carry an explicit id, since seed rows are
                    // recognised by key alone.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Holds an assembly-qualified type name in the 'Namespace.Type, Assembly' form
                    // that Type.GetType accepts. It is plain text, so the compiler does not follow
                    // renames. Renaming the adapter class, its namespace or its assembly leaves
                    // the seed rows naming a type that no longer exists until a migration updates
                    // them.
                    b.Property<string>("BL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional free text stored in S_COMMENT. The four S_ columns (S_COMMENT,
                    // S_LASTCHANGE, S_LASTMODIFIER, S_MANDANTTOKEN) appear with the same names and
                    // types in every table of this model.
                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Stored as TEXT, because SQLite has no date type. The stored text has no
                    // offset, so a value read back comes with DateTimeKind.Unspecified and does
                    // not say whether it was local or UTC. Seed rows use a fixed literal. A value
                    // computed while the model is built, such as the current time, would differ on
                    // every build and make each new migration emit UpdateData for all seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    // Required. A seed row that leaves it out is rejected when the model is built,
                    // so every HasData row sets it. The seeds use one fixed marker string per
                    // table.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    // Optional in every table and never indexed. All seed rows leave it NULL.
                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    // Required, and distinct across all entrance types through the unique index
                    // below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Not indexed and not unique here, unlike Nr in the parameter and port-action
                    // definitions. The seed rows number the entrance types 1 to 5.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // SQLite compares TEXT with the BINARY collation unless another is declared,
                    // so this uniqueness is byte-wise. 'Standard' and 'standard' count as
                    // different names, as do a spelling with ß and one with ss. The same holds for
                    // every unique Name or Bezeichnung index in this model.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Table names are given explicitly, so renaming the entity class does not
                    // rename the table.
                    b.ToTable("TAB_EINGANGDEFINITION");

                    // HasData rows are matched to database rows by primary key only. Changing any
                    // other value in a row here turns into an UpdateData in the next migration.
                    // Changing an Id turns into a delete of the old row plus an insert of the new
                    // one. The delete cascades to every row that still points at the old id:
                    // configured entrances, their parameters, their port-action mappings and the
                    // set memberships. Anonymous objects are used, so property names must be the
                    // entity's property names (Comment, LastModifier), not the column names
                    // (S_COMMENT, S_LASTMODIFIER).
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
                        });
                });

            // Link table that states which device types an entrance type accepts. Both foreign
            // keys cascade, so removing either an entrance type or a device type removes its
            // links.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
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

                    // There is no uniqueness over this pair, so the same entrance type and device
                    // type could be linked twice. The seed rows use each pair once.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // EF gives each foreign key an index unless another index already leads with
                    // it. Neither foreign key here is covered, so both get their own.
                    b.HasIndex("RefIdEingangDefinition");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                    // Ids start with the entrance type's first group, and the third group repeats
                    // the device type's prefix. For example, e0300000-eedd-da10-... links EMA
                    // passiv (e0300000-...) with Wandleser mit I/O-Box (da100fff-...). The last
                    // group is not distinct across rows (several end in ...0004), so uniqueness
                    // comes from the other groups. Every RefId must match a seeded row, or the
                    // insert fails its foreign key.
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
                        });
                });

            // Configured entrances of a profile. There are no seed rows, so a fresh database holds
            // none. Each entrance refers to one entrance type and one profile. Deleting either one
            // removes the entrance, and with it its parameter values and port-action mappings.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Optional here, unlike Bezeichnung in TAB_PROFIL_TUERCONTROLLER, which is
                    // required and unique.
                    b.Property<string>("Bezeichnung")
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

                    // Required. Unique only together with the profile, see the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    // Optional string with no index and no uniqueness. Two entrances may carry the
                    // same token, and lookups by it read the whole table.
                    b.Property<string>("RefTokenGlobalEingang")
                        .HasColumnType("TEXT");

                    b.Property<string>("Symbol")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Needed because the profile column is only the second column in both
                    // composite indexes below. SQLite can use a composite index for lookups only
                    // on its leading columns.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Entrance names are unique per profile, not globally. The same Name may
                    // appear once in each of two profiles, but a second 'Tür 1' inside the same
                    // profile is rejected by the index. The comparison is byte-wise, as with every
                    // unique text index in this model.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Not unique, so a profile may hold many entrances of the same type.
                    // RefIdEingangDefinition leads this index, which is why that foreign key needs
                    // no index of its own.
                    b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

                    b.ToTable("TAB_EINGANG");
                });

            // Link table that states which parameter definitions apply to an entrance type. Both
            // sides cascade on delete.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The alternate key makes each (entrance type, parameter definition) pair
                    // unique. EF treats key values as fixed once a row is saved, so neither column
                    // can be changed on a tracked row. Moving a link to another parameter means
                    // deleting the row and inserting a new one. The key's unique index starts with
                    // RefIdEingangDefinition, and that index also serves the
                    // RefIdEingangDefinition foreign key. That is why only
                    // RefIdParameterDefinition gets an index of its own below.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

                    b.HasIndex("RefIdParameterDefinition");

                    b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                    // Standard gets parameters 1 to 3, Elektronischer Schließzylinder and EMA
                    // passiv get only parameter 3, and EMA aktiv and Fahrstuhl get none. Ids end
                    // in the parameter's Nr. For example, e0100000-0000-0000-bbbb-000000000002
                    // links Standard to parameter Nr 2 (00000000-0002-0000-bbbb-...).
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
                        });
                });

            // Per-entrance parameter values. Each row refers to the parameter definition directly,
            // not to the entrance-type link in TAB_EINGANGPARAMETERDEFINITION. The schema alone
            // does not limit an entrance to the parameters its type lists.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Stored as INTEGER, because SQLite has no boolean type. It sits next to Value
                    // and does not replace it: the row keeps its Value whichever state IsActive
                    // holds.
                    b.Property<bool>("IsActive")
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // Plain INTEGER with no check. The ValueMin and ValueMax of the parameter
                    // definition are not enforced by the database, so any int is stored.
                    b.Property<int>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("RefIdParameterDefinition");

                    // At most one value row per entrance and parameter definition. A second insert
                    // for the same pair fails on this index, so a new value goes into the existing
                    // row. The pair starts with RefIdEingang, which is why only
                    // RefIdParameterDefinition has a separate index.
                    b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGPARAMETER");
                });

            // Port actions an entrance type uses. Each row also says how many device ports the
            // action may be mapped to, and its position in the listing.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // None of the three counts is checked by the schema, and neither is their
                    // relation to each other. Every seed row keeps MinAnzahl <= AutomappingAnzahl
                    // <= MaxAnzahl. Examples: 0 <= 2 <= 2 for the denied-access sequence, 1 <= 1
                    // <= 1 for reading a badge, and 0 <= 0 <= 1 for the IOBox sabotage port. Every
                    // row with MinAnzahl 1 also has AutomappingAnzahl 1.
                    b.Property<int>("AutomappingAnzahl")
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

                    // Stored with no check against MinAnzahl or AutomappingAnzahl. See the rule
                    // above.
                    b.Property<int>("MaxAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<int>("MinAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Sortierung is not unique. Within Standard, rows 0001 and 0003 both use 50,
                    // and rows 0016 and 0017 both use 100. In EMA passiv, rows 0101 and 0018 both
                    // use 10. Ordering by this column alone leaves such pairs in no defined order.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // (entrance type, port action) is unique and fixed once saved, so each
                    // entrance type lists a port action at most once. Configured entrances point
                    // at this row from TAB_EINGANGPORTAKTION, and sets point at it from
                    // TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

                    // RefIdEingangDefinition is covered by the alternate key's index. Only the
                    // port-action foreign key needs this separate index.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                    // Ids combine the entrance type's first group, the port action's Nr written as
                    // four decimal digits, and the fixed group 6000. For example,
                    // e0100000-0101-0000-6000-... joins Standard (e0100000-...) with Ausweis lesen
                    // (ffffffff-0101-..., Nr 101). Since the action's Nr is part of the id, a
                    // second seed row for the same type and action would collide on the id as well
                    // as on the alternate key. Every RefId must match a seeded row, or the insert
                    // fails its foreign key.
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
                        });
                });

            // The concrete mapping of one entrance's port action onto one device and one module
            // port action, with its own duration. It has four required foreign keys, all
            // cascading. The row disappears when its entrance, its device, its entrance-type
            // action or its module port action is deleted. There are no seed rows.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Any integer is accepted here. The DauerMin and DauerMax of the referenced
                    // module port action are not checked by the database.
                    b.Property<int>("Dauer")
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

                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // The device and the entrance are referenced independently. The schema does
                    // not require the device to belong to the same profile as the entrance.
                    b.Property<Guid>("RefIdGeraet")
                        .HasColumnType("TEXT");

                    // Points at the module port action by its primary key, not by the (port,
                    // action) alternate key. The schema does not require the action here to match
                    // the one behind RefIdEingangPortaktionDefinition.
                    b.Property<Guid>("RefIdModulPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The entrance foreign key leads no composite index, so it gets its own.
                    b.HasIndex("RefIdEingang");

                    // The device foreign key is only the second column of the composite index
                    // further down, so it gets its own.
                    b.HasIndex("RefIdGeraet");

                    // The module port action foreign key appears in no other index on this table.
                    b.HasIndex("RefIdModulPortaktionDefinition");

                    // This index is not unique. Several mapping rows may share one entrance and
                    // one entrance-type action, so one action can be mapped onto several device
                    // ports. The MinAnzahl and MaxAnzahl counts in TAB_EINGANGPORTAKTIONDEFINITION
                    // are not enforced by this table. RefIdEingangPortaktionDefinition leads this
                    // index, so it also serves that foreign key, which has no index of its own.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

                    // Same leading column as the index above, for lookups by action and device.
                    // Like that index, it is not unique.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

                    b.ToTable("TAB_EINGANGPORTAKTION");
                });

            // Devices configured in a profile. There are no seed rows. Deleting a device type or a
            // profile cascades to its devices, and from there to their port-action mappings.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Required. Unique only together with the profile, see the index below.
                    b.Property<string>("Adresse")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Beschriftung")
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

                    b.Property<string>("Montageort")
                        .HasColumnType("TEXT");

                    // Required. Unique only within one profile, see below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The device-type foreign key is not the leading column of any other index on
                    // this table, so it gets its own.
                    b.HasIndex("RefIdGeraeteDefinition");

                    // Needed for lookups and cascades by profile, because the profile column comes
                    // second in both unique indexes below.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Device addresses are unique per profile. Two devices in different profiles
                    // may share an address, but not two in the same profile.
                    b.HasIndex("Adresse", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Device names are unique per profile, checked independently of the address. A
                    // new device must differ from the others in its profile in both Name and
                    // Adresse.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Explicit table name. Renaming the class leaves TAB_GERAET unchanged.
                    b.ToTable("TAB_GERAET");
                });

            // Device types. All four seed rows refer to the single RS485 hardware definition.
            // Deleting that hardware row therefore cascades through every device type, its module
            // ports and their port actions, every configured device of those types, and every
            // port-action mapping built on them.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // An integer with no check and no uniqueness. Wandleser mit I/O-Box and the
                    // Schließzylinder row both use 2.
                    b.Property<int>("GeraeteTyp")
                        .HasColumnType("INTEGER");

                    // Nullable, so it has three states. No seed row sets it, so all four device
                    // types hold NULL here, a value distinct from false.
                    b.Property<bool?>("IstAdresseFest")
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

                    // Not unique. The seeds number the device types 1 to 4.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdHardwareDefinition")
                        .HasColumnType("TEXT");

                    // The seed values are 4, 1, 2 and 3 for Nr 1 to 4, so the listing order
                    // differs from the Nr order. Wandleser (Nr 2) comes first.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    // Optional. No seed row sets it.
                    b.Property<string>("StandardAdresse")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Device type names are unique across the table, compared byte-wise.
                    b.HasIndex("Name")
                        .IsUnique();

                    // The hardware foreign key appears in no other index, so it gets its own.
                    b.HasIndex("RefIdHardwareDefinition");

                    b.ToTable("TAB_GERAETEDEFINITION");

                    // Ids are the device type's prefix followed by 0fff-ffff-0000-1000. Module
                    // port ids keep the first four characters and replace 0fff with the two-digit
                    // PortNr. For example, port 11 of da100fff-... has the id
                    // da100011-ffff-0000-3000-.... These ids are also repeated in the seed rows of
                    // TAB_EINGANGGERAETEDEFINITION and TAB_MODULPORTDEFINITION. Changing one here
                    // means changing it there in the same migration.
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

            // Hardware kinds. There is one seed row, and all four device types depend on it
            // through a cascading foreign key.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Same 'Namespace.Type, Assembly' form as BL_Type in TAB_EINGANGDEFINITION.
                    // Renaming the RS485 adapter class or its assembly is not followed by this
                    // row.
                    b.Property<string>("HAL_Type")
                        .IsRequired()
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

                    // Required and unique across the table, compared byte-wise.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_HARDWAREDEFINITION");

                    // The single seed row. Its id a4850000-... is repeated as
                    // RefIdHardwareDefinition in every GeraeteDefinition seed row.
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

            // Ports of a device type. (RefIdGeraeteDefinition, PortNr) has no unique index, so the
            // schema accepts two ports with the same number on one device type. The seeds keep
            // PortNr distinct within each device type.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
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

                    b.Property<string>("PortBeschreibung")
                        .HasColumnType("TEXT");

                    // Used as given, with no range check. The seed values are 0, 1, 2, 4, 11 to
                    // 14, 21 to 25 and 99.
                    b.Property<int>("PortNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Lookups and cascades by device type use this index. Nothing else indexes the
                    // column.
                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_MODULPORTDEFINITION");

                    // Ids are the device type's four-character prefix, then the two-digit PortNr,
                    // then -ffff-0000-3000-.... For example, da000025-... is port 25 of Wandleser
                    // (da000fff-...). Every RefIdGeraeteDefinition must match a seeded device
                    // type.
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

            // Port actions a device port can perform, with the allowed duration range for each.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // The schema does not order the three Dauer values. Seed rows either have all
                    // three at zero or keep DauerMin <= DauerStandard <= DauerMax. Examples: 1 <=
                    // 5 <= 255 for door and elevator relay rows, 1 <= 3 <= 6 for denied-access
                    // sequences, 1 <= 1 <= 6 for the access-granted horn, and 0 <= 8 <= 50 for
                    // closing the radio link. Every row with DauerTyp 0 has all three at zero.
                    b.Property<int>("DauerMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerStandard")
                        .HasColumnType("INTEGER");

                    // An integer with no check. The seeds use 0, 1, 3 and 4.
                    b.Property<int>("DauerTyp")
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

                    // An integer with no check. The seeds use 0 on ports whose comment names an
                    // I/O box and on the cylinder's port 11. They use 1 on reader ports and on the
                    // cylinder's other ports.
                    b.Property<int>("ModulAktionTyp")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdModulPortDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A port offers each port action at most once, and the pair is fixed once
                    // saved. The key's index leads with RefIdModulPortDefinition, so it also
                    // serves that foreign key. The port-action foreign key gets the separate index
                    // below.
                    b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

                    // Not covered by the alternate key's index, because it is the second column
                    // there.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                    // Ids take the port's first group, then the port action's Nr as four decimal
                    // digits, then 9000. For example, d0200011-0031-0000-9000-... is RS-485 I/O
                    // box port 11 offering Fahrstuhlrelais ein (Nr 31). One action may be offered
                    // by several ports: Fahrstuhlrelais ein is seeded on RS-485 ports 11 to 14.
                    // Each port still offers it only once, as the alternate key requires.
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

            // Parameter definitions. Both Name and Nr are unique.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // Parameter 1 has IsActivable false and IsActiveStandard true. Parameters 2
                    // and 3 have the reverse.
                    b.Property<bool>("IsActivable")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActiveStandard")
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

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // The schema does not order these bounds. The seeds keep ValueMin <=
                    // ValueStandard <= ValueMax: 0 <= 0 <= 600, 1 <= 30 <= 600 and 1 <= 60 <=
                    // 3600.
                    b.Property<int>("ValueMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueStandard")
                        .HasColumnType("INTEGER");

                    // An integer with no check. All three seeds use 1.
                    b.Property<int>("ValueTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Byte-wise unique, like the other name indexes.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Unique, so two parameter definitions cannot share a number.
                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PARAMETERDEFINITION");

                    // Ids carry the parameter Nr in their second group. For example, Nr 3 is
                    // 00000000-0003-0000-bbbb-.... These ids are repeated as
                    // RefIdParameterDefinition in TAB_EINGANGPARAMETERDEFINITION.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0001-0000-bbbb-000000000000"),
                            IsActivable = false,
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
                        });
                });

            // Catalogue of port actions. Deleting one cascades to every entrance-type row and
            // module-port row that uses it. From those rows it continues to the configured
            // mappings and the set memberships.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Nr is unique, but Name is not. The seeded numbers have gaps (no 12, 15 or 21
                    // to 30, among others), which the index permits.
                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PORTAKTIONDEFINITION");

                    // Ids are ffffffff, then the Nr as four decimal digits, then 0000-5000-....
                    // For example, Nr 302 is ffffffff-0302-0000-5000-.... The seed ids in
                    // TAB_EINGANGPORTAKTIONDEFINITION and TAB_MODULPORTAKTIONDEFINITION repeat
                    // those four digits. Changing a Nr here changes no reference: references go by
                    // id, not by Nr.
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
                        });
                });

            // Membership of entrance-type port actions in sets. Deleting either the action or the
            // set removes the membership row.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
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

                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionsetDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A given entrance-type action appears at most once in a given set, and the
                    // pair is fixed once saved. It may still appear in several different sets. The
                    // key's index leads with RefIdEingangPortaktionDefinition, so the set foreign
                    // key gets its own index below.
                    b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

                    // Needed because the set foreign key is only the second column of the
                    // alternate key.
                    b.HasIndex("RefIdPortaktionsetDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                    // Ids take the first two groups of the linked entrance-type action, then the
                    // set's Nr, then 8000. For example, e0300000-0016-0004-8000-... puts EMA
                    // passiv's Alarm (Zeit) action into set 4. The same action also sits in set 3,
                    // which the alternate key allows because the set differs. The schema does not
                    // require the action and the set to belong to the same entrance type. In every
                    // seed row they do: both first groups match.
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
                        });
                });

            // Named sets of entrance-type port actions, numbered per entrance type. Deleting an
            // entrance type removes its sets, and through the membership table's cascade, their
            // membership rows.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Nr is unique per entrance type only. Each type reuses the same set numbers,
                    // so Nr 1 'Zutritt frei ein' exists for Standard, Elektronischer
                    // Schließzylinder, EMA passiv and Fahrstuhl. Like every alternate key, these
                    // values are fixed once saved. The key's index leads with Nr, so the
                    // RefIdEingangDefinition foreign key gets its own index below.
                    b.HasAlternateKey("Nr", "RefIdEingangDefinition");

                    // Needed because RefIdEingangDefinition is the second column of the alternate
                    // key.
                    b.HasIndex("RefIdEingangDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                    // Ids are the entrance type's first group, then ffff, then the set's Nr as
                    // four digits, then 7000. For example, e0300000-ffff-0004-7000-... is EMA
                    // passiv's set 4. Not every type has every number: EMA aktiv has sets 2, 5 and
                    // 7 only, Fahrstuhl has 1 and 6, and Elektronischer Schließzylinder has 1 and
                    // 2.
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
                        });
                });

            // Profiles that group configured entrances and devices. Deleting a profile cascades to
            // all its entrances and devices, and through both of them to their parameter values
            // and port-action mappings.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // No constraint limits how many profiles have IsStandard set. The seed gives
                    // true to its single 'Standard' profile.
                    b.Property<bool>("IsStandard")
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

                    b.HasKey("Id");

                    // Profile names are unique across the whole table, compared byte-wise.
                    b.HasIndex("Bezeichnung")
                        .IsUnique();

                    // Explicit table name. Renaming the class leaves TAB_PROFIL_TUERCONTROLLER
                    // unchanged.
                    b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                    // The seeded standard profile. Configured entrances and devices refer to
                    // profiles by id, so changing this id cascades away everything configured
                    // under it.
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

            // Holds a single seeded row. No index or constraint limits the table to one row.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    // The seed row sets this to false and leaves RsaKey NULL. The schema does not
                    // couple the two columns.
                    b.Property<bool>("IsRsaKeyUsed")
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

                    // Optional. The seed row leaves it NULL.
                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    // This table has no index besides the primary key.
                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");

                    // The only seed row. Its id is fixed, so later migrations can change it
                    // through UpdateData.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsRsaKeyUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungRsaSeedData"
                        });
                });

            // Relationships are declared in a second pass. Calling Entity() with a name already in
            // the model returns that same entity, so these blocks add foreign keys to the
            // definitions above rather than replacing them. WithMany() is given no navigation
            // name, so the principal entities carry no collection back to these rows. The only
            // navigation is the single reference on the dependent, named by the second argument of
            // HasOne. Every relationship here is required and cascading. A deleted principal
            // therefore always takes its dependents with it, both in the EF change tracker for
            // loaded rows and through ON DELETE CASCADE in SQLite.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    // Removing an entrance type drops its device-type links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a device type drops its links to entrance types as well.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    // Deleting an entrance type deletes every configured entrance of that type in
                    // every profile.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a profile deletes all its entrances. That cascade continues into
                    // TAB_EINGANGPARAMETER and TAB_EINGANGPORTAKTION.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    // Removing an entrance type drops its parameter links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a parameter definition drops its links to every entrance type.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    // Removing an entrance drops its parameter values.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a parameter definition also removes its values from every
                    // configured entrance.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    // Removing an entrance type drops its port-action rows. Those rows cascade
                    // further into mappings and set memberships.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a port action from the catalogue drops it from every entrance type
                    // that lists it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    // TAB_EINGANGPORTAKTION can be reached by cascade from a profile along two
                    // separate paths: through TAB_EINGANG and through TAB_GERAET. SQLite accepts
                    // several cascade paths into one table. Some other databases reject a model
                    // shaped like this, so the cascade settings here are tied to SQLite.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing an entrance-type action drops every mapping of it on configured
                    // entrances.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a device drops every mapping that uses one of its ports.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraet")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a module port action drops every mapping that uses it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    // Removing a device type removes all configured devices of that type in every
                    // profile.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a profile removes its devices. This is the second cascade path into
                    // TAB_EINGANGPORTAKTION.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    // Removing the hardware definition removes every device type that uses it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdHardwareDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    // Removing a device type removes its ports, and with them their port actions.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    // Removing a port removes the port actions it offers.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a catalogue port action removes it from every port that offers it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    // Removing an entrance-type action removes its set memberships.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Removing a set removes its membership rows, but not the actions themselves.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionsetDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    // Removing an entrance type removes its sets.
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
