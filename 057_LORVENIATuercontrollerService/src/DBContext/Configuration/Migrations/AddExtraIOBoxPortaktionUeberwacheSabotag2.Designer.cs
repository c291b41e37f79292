using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddExtraIOBoxPortaktionUeberwacheSabotag2 : Migration
    {
        /// <summary>
        /// Describes the whole model as it stands once this migration has run. EF Core compares the
        /// next model against this description to work out which schema and seed operations the
        /// following migration needs. An edit here therefore changes what the next migration will
        /// contain, but it touches no existing database by itself. Entity types and properties are
        /// named by string, so this description stays as written when the CLR classes change later.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records the tooling version the snapshot was built with. It has no schema meaning,
            // and changing only this annotation produces no migration operations.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.1");

            // Catalogue of entry kinds. Each row names one kind, and BL_Type names the class that
            // implements it. Entries, parameter links, device links, port action definitions and
            // sets all hang off these rows and are removed with them by cascade.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
                {
                    // Primary key, kept as TEXT because that is how the SQLite provider stores
                    // Guid values; raw SQL compares it as text. ValueGeneratedOnAdd makes EF Core
                    // assign a new Guid on insert while the property still holds Guid.Empty; an Id
                    // set by the caller is kept. HasData rejects rows without a key value, which
                    // is why every seed row below gives its Id.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required. Holds an assembly-qualified type name of the form Namespace.Type,
                    // Assembly. Renaming the implementing class, its namespace or its assembly
                    // leaves stored rows naming a type that no longer exists, so these values must
                    // change along with it.
                    b.Property<string>("BL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Nullable free text mapped to S_COMMENT. The S_ columns and ID keep their
                    // names if a property is renamed; unmapped properties such as Name and Nr take
                    // the property name, so renaming one renames its column in the next migration.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // A non-nullable DateTime that the SQLite provider keeps as TEXT. The stored
                    // text has no DateTimeKind, so values come back with Kind Unspecified whatever
                    // Kind was written. Writers therefore have to agree on local or UTC time.
                    // Ordering and range filters on this column run as text comparisons in SQLite.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required, so every insert and update must set it or SaveChanges fails on the
                    // NOT NULL column. Seed rows fill it with a marker naming their seed set, here
                    // EingangDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Nullable and unindexed on every table of this model, and no seed row sets
                    // it. A filter on it reads the whole table.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required and unique across the table. SQLite compares this text byte by
                    // byte, so names differing only in letter case count as distinct.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // A plain number with no index and no uniqueness. The seeds use 1 to 5 once
                    // each, and keeping new values distinct is up to whoever writes the rows.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Only the Guid identifies a row. Every reference in this model points at ID,
                    // so Name and Nr can change without touching any foreign key.
                    b.HasKey("Id");

                    // A second row with an existing Name fails on insert with a unique-constraint
                    // error, surfaced by EF Core as DbUpdateException. The seeds take Standard,
                    // Elektronischer Schließzylinder, EMA passiv, EMA aktiv and Fahrstuhl.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Table names differ from entity names. Raw SQL must use TAB_EINGANGDEFINITION
                    // and the mapped column names such as ID and S_COMMENT.
                    b.ToTable("TAB_EINGANGDEFINITION");

                    // Five fixed entry kinds. HasData tracks each row by its Id. Changing a value
                    // in a later model becomes an update of that row. Changing an Id becomes a
                    // delete plus an insert, and the delete cascades to every row referencing it.
                    // Removing a row deletes it the same way. Rows edited or deleted at runtime
                    // are not restored, since migrations only apply differences between models.
                    // LastChange is a fixed literal; a value computed when the model is built
                    // would differ on every build and turn each new migration into an update of
                    // all seed rows. Every other seed table reuses these Ids' first group for its
                    // rows, for example e0300000 for EMA passiv.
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

            // Link table listing which device definitions may serve an entry kind. No constraint
            // makes the pair unique, so the same pair could be linked twice; the seeds link each
            // pair once.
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

                    // Each foreign key here has its own single-column index. Joins and cascade
                    // deletes from either principal then avoid a full table scan.
                    b.HasIndex("RefIdEingangDefinition");

                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                    // Eleven links. Standard and EMA passiv each allow the reader with I/O box,
                    // the reader and the RS-485 I/O box. EMA aktiv and Fahrstuhl allow the reader
                    // and the RS-485 I/O box. Elektronischer Schließzylinder allows only the lock
                    // cylinder definition. Comment repeats the device name. Several Ids share
                    // their last group, but only the full Guid has to be unique.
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

            // A configured entry within one controller profile. It belongs to exactly one profile
            // and one entry kind, and deleting either removes it along with its parameter values
            // and configured port actions.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional here, unlike Bezeichnung on profiles, which is required and unique.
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

                    // Required, and unique only together with the profile (see the index below).
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    // Nullable and unindexed. It is no foreign key in this model, so no constraint
                    // checks what it names.
                    b.Property<string>("RefTokenGlobalEingang")
                        .HasColumnType("TEXT");

                    b.Property<string>("Symbol")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Separate index for the profile foreign key. The unique index below leads
                    // with Name and cannot serve lookups or cascades by profile alone.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // One name per profile. Two entries with the same Name fail on insert within
                    // one profile but are accepted in two different profiles. Comparison is
                    // case-sensitive.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Leads with the entry kind, so it also serves the foreign key to the
                    // entry-kind table and no single-column index on that key is needed. Not
                    // unique: a profile may hold several entries of the same kind.
                    b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

                    b.ToTable("TAB_EINGANG");
                });

            // Lists which parameter definitions apply to an entry kind. Entries store their values
            // in TAB_EINGANGPARAMETER, which is not tied to this table.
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

                    b.HasKey("Id");

                    // An alternate key, not just a unique index. EF Core treats both columns as
                    // key columns, so RefIdEingangDefinition and RefIdParameterDefinition cannot
                    // be modified on a saved row; relinking means deleting the row and inserting a
                    // new one. Because the key leads with the entry kind, it also serves as the
                    // index for that foreign key. SQLite cannot add or drop such a constraint with
                    // ALTER TABLE, so changing it later means rebuilding the table.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

                    // Index for the parameter-definition foreign key. It is the second column of
                    // the alternate key, which therefore cannot serve lookups by this key.
                    b.HasIndex("RefIdParameterDefinition");

                    b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                    // Five links. Standard gets parameters 1, 2 and 3; Elektronischer
                    // Schließzylinder and EMA passiv get only parameter 3; EMA aktiv and Fahrstuhl
                    // get none. Each Id ends with the linked parameter's Nr, for example
                    // …bbbb-000000000003 for Nr 3. A second row for an already linked pair fails
                    // on the alternate key.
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

            // Parameter values per entry. Each row holds the value and the on/off state of one
            // parameter for one entry.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Stored as INTEGER 0 or 1, since SQLite has no boolean type.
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

                    // Points straight at the parameter definition, not at the link table
                    // TAB_EINGANGPARAMETERDEFINITION. The schema therefore does not check that the
                    // parameter is one the entry's kind offers. A value for parameter 1 on an EMA
                    // passiv entry would be stored, although the seeds link EMA passiv only to
                    // parameter 3.
                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // A plain integer with no range constraint. The allowed range sits in ValueMin
                    // and ValueMax of the parameter definition, and the database does not enforce
                    // it. For parameter 3, whose definition allows 1 to 3600, a Value of 5000
                    // would be stored.
                    b.Property<int>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Index for the parameter-definition foreign key. RefIdEingang has no single
                    // index because the unique index below leads with it.
                    b.HasIndex("RefIdParameterDefinition");

                    // One row per entry and parameter. A second value for the same pair fails on
                    // insert, so changes go through an update of Value or IsActive on the existing
                    // row.
                    b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
                        .IsUnique();

                    b.ToTable("TAB_EINGANGPARAMETER");
                });

            // Lists the port actions an entry kind uses, with the allowed number of instances and
            // a sort position.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The seeds keep MinAnzahl ≤ AutomappingAnzahl ≤ MaxAnzahl. Denied-access
                    // signalling uses 0 ≤ 2 ≤ 2, the I/O box sabotage port 0 ≤ 0 ≤ 1, and reading
                    // a badge 1 ≤ 1 ≤ 1. The schema checks none of these bounds.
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

                    // Upper bound on instances; the seeds use 1 or 2.
                    b.Property<int>("MaxAnzahl")
                        .HasColumnType("INTEGER");

                    // The schema counts no TAB_EINGANGPORTAKTION rows against MinAnzahl or
                    // MaxAnzahl. In the seeds MinAnzahl is 1 on reading a badge, the door relay,
                    // closing the radio link, both EMA status and arming actions, and the elevator
                    // relay. Every other seeded action has 0.
                    b.Property<int>("MinAnzahl")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // A sort key with no uniqueness and no index. The seeds contain ties. For
                    // Standard, door relay (action 1) and permanent door relay (action 3) both sit
                    // at 50, and the two alarm actions both sit at 100. For EMA passiv, reading a
                    // badge and arming signal share 10. The relative order of tied rows is left to
                    // the query.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // An alternate key on entry kind and port action. Each port action appears at
                    // most once per entry kind, and both columns are fixed once the row is saved.
                    // Several instances of one action per entry are expressed through MaxAnzahl
                    // and repeated TAB_EINGANGPORTAKTION rows, not through repeated rows here.
                    // Leading with the entry kind, the key also serves that foreign key.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

                    // Index for the port-action foreign key, the second column of the alternate
                    // key.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                    // Port actions per entry kind: 13 for Standard, 4 for the lock cylinder, 14
                    // for EMA passiv, 6 for EMA aktiv and 5 for Fahrstuhl. Each Id is the entry
                    // kind's first group followed by the port action Nr. For example,
                    // e0100000-0101-… links Standard with action 101 (ffffffff-0101-…). The set
                    // memberships in TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION
                    // reference these Ids, so a changed Id must be carried over there as well.
                    // Otherwise the delete half of the change cascades those memberships away and
                    // the inserted row stands without them.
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

            // A configured port action. It ties one entry to a device and a module port action
            // that carry out one of its kind's port actions, with its own duration.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Duration of this configured action. No constraint ties it to DauerMin and
                    // DauerMax of the referenced module port action. With the seeded door-relay
                    // range of 1 to 255, a Dauer of 300 is still stored.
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

                    // The entry this action is configured for; required and cascading.
                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    // The entry-kind port action being carried out. Nothing checks that it belongs
                    // to the kind of the entry in RefIdEingang.
                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // The device that carries out the action. Nothing checks that it sits in the
                    // same profile as the entry.
                    b.Property<Guid>("RefIdGeraet")
                        .HasColumnType("TEXT");

                    // The module port action used. Nothing checks that its port belongs to the
                    // device in RefIdGeraet.
                    b.Property<Guid>("RefIdModulPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Single-column indexes cover RefIdEingang, RefIdGeraet and
                    // RefIdModulPortaktionDefinition. RefIdEingangPortaktionDefinition has none of
                    // its own, because both composite indexes below lead with it.
                    b.HasIndex("RefIdEingang");

                    b.HasIndex("RefIdGeraet");

                    b.HasIndex("RefIdModulPortaktionDefinition");

                    // Not unique. One port action definition may be configured several times for
                    // one entry, which seed definitions with MaxAnzahl 2 allow, for example
                    // denied-access signalling on both horn and LED.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

                    // Also not unique, so one device may carry several rows for the same
                    // entry-kind port action.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

                    b.ToTable("TAB_EINGANGPORTAKTION");
                });

            // A physical device in one profile, of one device definition, reached at Adresse.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required, with no format constraint; it is unique per profile through the
                    // index below.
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

                    // The unique composites below lead with Adresse and Name, so the profile key
                    // needs its own index, just as the device-definition key has one above.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Two devices of one profile cannot share an Adresse; the same Adresse is
                    // allowed again in another profile. SQLite compares the text case-sensitively,
                    // so addresses differing only in letter case count as distinct.
                    b.HasIndex("Adresse", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Names are unique per profile as well, independently of the address. A device
                    // must differ from the others in its profile in both Name and Adresse.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    b.ToTable("TAB_GERAET");
                });

            // Catalogue of device kinds, each tied to one hardware definition. Module ports,
            // entry-kind links and devices of that kind cascade from it.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // An integer code without a constraint. The seeds use 0, 1 and 2, and two
                    // definitions share 2.
                    b.Property<int>("GeraeteTyp")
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

                    // Neither indexed nor unique; the seeds use 1 to 4.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdHardwareDefinition")
                        .HasColumnType("TEXT");

                    // A sort key independent of Nr. The seeds order the reader (Sortierung 1), the
                    // RS-485 I/O box (2), the lock cylinder (3) and the reader with I/O box (4),
                    // while their Nr values run 2, 3, 4, 1 in that order.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Unique Name; the four seed names are taken.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("RefIdHardwareDefinition");

                    b.ToTable("TAB_GERAETEDEFINITION");

                    // Four device kinds, all pointing at the single seeded hardware definition.
                    // Deleting that hardware row therefore removes all four. By cascade it then
                    // removes every module port, module port action, entry-kind link, device and
                    // configured port action below them.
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

            // Catalogue of hardware adapters. HAL_Type names the implementing type, in the same
            // form as BL_Type on entry kinds.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required. Same rule as BL_Type on entry kinds: the seeded value is an
                    // assembly-qualified type name and must follow any rename of the adapter class
                    // or its assembly.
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

                    // Unique Name; the seed row takes RS485.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("TAB_HARDWAREDEFINITION");

                    // The single hardware row. All four seeded device definitions reference this
                    // Id, so it cannot be removed without cascading through the whole device
                    // catalogue. Comment is free text.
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

            // The ports a device definition offers, numbered by PortNr.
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

                    // Nullable label text; every seed row fills it.
                    b.Property<string>("PortBeschreibung")
                        .HasColumnType("TEXT");

                    // PortNr is not unique, not even within one device definition. The seeds keep
                    // it distinct per definition and repeat it across definitions; port 25 exists
                    // on both readers and on the RS-485 I/O box.
                    b.Property<int>("PortNr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Index for the device-definition foreign key; PortNr has no index.
                    b.HasIndex("RefIdGeraeteDefinition");

                    b.ToTable("TAB_MODULPORTDEFINITION");

                    // 28 ports. The reader with I/O box has 9 (0, 1, 2, 4, 25, 11, 12, 21, 22) and
                    // the reader has 5 (0, 1, 2, 4, 25). The RS-485 I/O box has 9 (11–14 and
                    // 21–25) and the lock cylinder has 5 (0, 2, 4, 11, 99). Each Id starts with
                    // the device definition's first five characters followed by the port number in
                    // three digits; d0200013 is port 13 of the I/O box. Module port actions
                    // reference these Ids.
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

            // The port actions a module port can perform, with a duration range for each.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // The schema does not check DauerMin ≤ DauerStandard ≤ DauerMax. Where the
                    // seeds give a range they keep it. Relays and the green LED use 1 ≤ 5 ≤ 255,
                    // the denied-access LED and horn use 1 ≤ 3 ≤ 6, the access-granted horn uses 1
                    // ≤ 1 ≤ 6, and closing the radio link uses 0 ≤ 8 ≤ 50. Rows with all three at
                    // 0 give no range.
                    b.Property<int>("DauerMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DauerStandard")
                        .HasColumnType("INTEGER");

                    // An integer code without a constraint; the seeds use 0, 1, 3 and 4.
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

                    // An integer code without a constraint; the seeds use 0 and 1.
                    b.Property<int>("ModulAktionTyp")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdModulPortDefinition")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // An alternate key on module port and port action. A port lists each action
                    // once, and both columns are fixed once saved; moving an action to another
                    // port means deleting and inserting. As with the other alternate keys, SQLite
                    // needs a table rebuild to change the constraint itself. The key leads with
                    // the module port and so also serves that foreign key.
                    b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

                    // Index for the port-action foreign key, the second column of the alternate
                    // key.
                    b.HasIndex("RefIdPortaktionDefinition");

                    b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                    // Actions per module port. Each Id is the port's first group followed by the
                    // port action Nr; d0200011-0031-… is port 11 of the RS-485 I/O box with action
                    // 31. One port can offer several actions. RS-485 port 11 offers timed door
                    // relay (1), permanent door relay (3), timed elevator relay (31) and permanent
                    // elevator relay (33). The choice for a given entry is made per
                    // TAB_EINGANGPORTAKTION row through RefIdModulPortaktionDefinition.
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

            // Catalogue of parameters, with value range, default value and on/off settings.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Seed parameter 1 has IsActivable false and IsActiveStandard true; parameters
                    // 2 and 3 have IsActivable true and IsActiveStandard false. Both flags are
                    // stored as 0 or 1.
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

                    // The schema does not check ValueMin ≤ ValueStandard ≤ ValueMax, but the seeds
                    // keep it. Parameter 1 uses 0 ≤ 0 ≤ 600, parameter 2 uses 1 ≤ 30 ≤ 600 and
                    // parameter 3 uses 1 ≤ 60 ≤ 3600.
                    b.Property<int>("ValueMax")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueMin")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ValueStandard")
                        .HasColumnType("INTEGER");

                    // An integer code without a constraint; all three seeds use 1.
                    b.Property<int>("ValueTyp")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Name and Nr are each unique on their own, so a new parameter needs a fresh
                    // value for both.
                    b.HasIndex("Name")
                        .IsUnique();

                    // The seeds take Nr 1 to 3. Nr is unique here, unlike the Nr of entry kinds
                    // and device definitions, which has no index.
                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PARAMETERDEFINITION");

                    // Three parameters. The second Id group holds the Nr, for example
                    // 00000000-0003-… for Nr 3. The link rows in TAB_EINGANGPARAMETERDEFINITION
                    // reference these Ids, so changing an Id cascades those links away unless they
                    // change with it.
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

            // Catalogue of port actions, identified by their unique Nr. Entry kinds and module
            // ports both reference these rows.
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

                    // Required but not unique; only Nr has a unique index on this table.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Nr is unique, but the values need not be contiguous. The seeds run 0 to 11,
                    // 13, 14, 16 to 20, then 31, 33, 41, 101, 102, 106, 108, 109, 110, 302 and
                    // 306.
                    b.HasIndex("Nr")
                        .IsUnique();

                    b.ToTable("TAB_PORTAKTIONDEFINITION");

                    // 30 port actions. Each Id has the form ffffffff-NNNN-0000-5000-… with NNNN
                    // the Nr in four decimal digits, for example ffffffff-0302-… for Nr 302. The
                    // entry-kind and module seed tables refer to these Ids. Changing one here
                    // becomes a delete plus an insert, and the delete cascades through every
                    // module port action, entry-kind port action, set membership and configured
                    // port action that uses it.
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

            // Join table that puts entry-kind port actions into port action sets.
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

                    // An alternate key on action and set. An action sits in a given set at most
                    // once, and the pair cannot be changed after saving. The same action may still
                    // belong to several sets. The seeds put EMA passiv's alarm (time) action into
                    // both set 3 and set 4.
                    b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

                    // Index for the set foreign key. The alternate key leads with the entry-kind
                    // port action.
                    b.HasIndex("RefIdPortaktionsetDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                    // The set and the action each belong to an entry kind, but no constraint
                    // requires the two kinds to match; every seed row pairs a set and an action of
                    // the same kind. The Ids keep the entry kind's first group, then the port
                    // action Nr, then the set Nr. For example, e0100000-0017-0003-… puts
                    // Standard's alarm (Seq) action into Standard's set 3. Both referenced Ids
                    // must exist among the seeds above, or inserting these rows fails on the
                    // foreign keys.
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

            // Named port action sets per entry kind.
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

                    // Required but not unique. The same Name recurs for sets of different entry
                    // kinds, such as Zutritt frei ein.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Not unique by itself; it is unique only together with the entry kind,
                    // through the alternate key below.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // An alternate key on Nr and entry kind. Each kind numbers its sets on its
                    // own, so Nr 1 occurs for Standard, Elektronischer Schließzylinder, EMA passiv
                    // and Fahrstuhl without conflict. A second set with Nr 2 for the same kind
                    // fails on insert. Both columns are fixed once the row is saved.
                    b.HasAlternateKey("Nr", "RefIdEingangDefinition");

                    // The alternate key leads with Nr, so the entry-kind foreign key needs this
                    // separate index.
                    b.HasIndex("RefIdEingangDefinition");

                    b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                    // 17 sets, with these Nr per entry kind: Standard 1, 2, 3, 6; lock cylinder 1,
                    // 2; EMA passiv 1, 2, 3, 4, 6, 7; EMA aktiv 2, 5, 7; Fahrstuhl 1, 6. A Nr
                    // carries the same Name wherever it occurs, for example 6 is Dauerfreigabe ein
                    // for every kind that has it. The third Id group holds the set Nr, so
                    // e0300000-ffff-0004-… is EMA passiv set 4.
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

            // Controller profiles. Every entry and device belongs to exactly one profile and is
            // deleted with it.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required and unique across all profiles (index below); case-sensitive like
                    // the other text keys.
                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Stored as 0 or 1. Only Bezeichnung carries a constraint, so the schema sets
                    // no limit on how many profiles have IsStandard set.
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

                    b.HasIndex("Bezeichnung")
                        .IsUnique();

                    b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                    // One profile, named Standard and marked IsStandard. Deleting this row removes
                    // every entry and device that references it, together with their parameter
                    // values and configured port actions.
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

            // A settings table holding an RSA key and a flag for whether it is used.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Stored as 0 or 1. No constraint ties it to RsaKey; the flag can be set while
                    // RsaKey is null.
                    b.Property<bool>("IsRsaKeyUsed")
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

                    // Nullable. The seed row leaves it null, so readers must handle a missing key.
                    b.Property<string>("RsaKey")
                        .HasColumnType("TEXT");

                    // Only the primary key is declared. Nothing in the schema limits the table to
                    // one row.
                    b.HasKey("Id");

                    b.ToTable("TAB_VERSCHLUESSELUNG_RSA");

                    // One row with IsRsaKeyUsed false and RsaKey null. Removing it from this seed
                    // would delete it from each database at the next migration.
                    b.HasData(
                        new
                        {
                            Id = new Guid("00000000-0000-0000-cccc-000000000001"),
                            IsRsaKeyUsed = false,
                            LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "VerschluesselungRsaSeedData"
                        });
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    // Deleting an entry kind removes its device links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a device definition removes its links to entry kinds.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    // Deleting an entry kind removes every configured entry of that kind in every
                    // profile, and with them their parameter values and configured port actions.
                    // The same delete also removes the kind's parameter links, device links, port
                    // action definitions and sets through their own cascades.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a profile removes its entries. The profile's devices go through the
                    // separate cascade on DBGeraetModel. Together the two remove all configured
                    // port actions of the profile.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    // Deleting an entry kind removes its parameter links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a parameter definition removes it from every entry kind. Through
                    // the relationship on DBEingangParameterModel it also removes every stored
                    // value of it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    // Parameter values go with their entry.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Values also go with their parameter definition. This key points past the
                    // link table TAB_EINGANGPARAMETERDEFINITION. Deleting a link row that removes
                    // a parameter from an entry kind therefore leaves every stored value of that
                    // parameter in place; only deleting the parameter definition itself removes
                    // them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    // Deleting an entry kind removes its port action definitions. By cascade that
                    // removes their set memberships and every configured port action built on
                    // them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a port action definition removes it from every entry kind.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Configured port actions have four required, cascading parents: the entry, the
            // entry-kind port action, the device and the module port action. Deleting any one of
            // them removes the row. The paths overlap. Deleting one port action definition reaches
            // these rows through TAB_EINGANGPORTAKTIONDEFINITION and again through
            // TAB_MODULPORTAKTIONDEFINITION, and deleting a profile reaches them through its
            // entries and through its devices. SQLite accepts such multiple cascade paths. No
            // constraint ties the four parents together. Nothing requires the device to sit in the
            // entry's profile, or the entry-kind port action and the module port action to name
            // the same port action definition. Any such check lies with the code that writes these
            // rows.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    // Deleting an entry removes its configured port actions.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting an entry-kind port action removes every configured use of it, in
                    // every profile.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a device removes every port action configured on it, whatever entry
                    // it served.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraet")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a module port action removes every configured use of it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    // Deleting a device definition removes every device of that kind in every
                    // profile.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a profile removes its devices, and with them every port action
                    // configured on those devices.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    // Deleting a hardware definition removes its device definitions. From there it
                    // removes their module ports and module port actions, their links to entry
                    // kinds, all devices of those kinds in every profile, and every configured
                    // port action using any of them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdHardwareDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    // Deleting a device definition removes its module ports, and through them
                    // their module port actions.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    // Deleting a module port removes its actions, and through them the configured
                    // port actions that use them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a port action definition removes it from every module port.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    // Set memberships go with their entry-kind port action.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Set memberships also go with their set.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionsetDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    // Deleting an entry kind removes its port action sets, and through them their
                    // memberships.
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
