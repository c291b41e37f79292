/*
 * Describes, through the string-based ModelBuilder API of EF Core, the complete relational model
 * that exists once the DropVerschluesselungRSA migration has been applied: seventeen entity types
 * with their columns, keys, indexes, relationships and seed rows. BuildTargetModel works in two
 * passes. The first pass declares each entity's properties, primary key, alternate keys, indexes,
 * table name and HasData rows. The second pass reopens entities to add required, cascading foreign
 * keys. The seeded definition tables form one chain from hardware through device, port and
 * port-action definitions to entry definitions and action sets, and four unseeded tables hold
 * per-profile entries and devices with their parameters and action assignments.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class DropVerschluesselungRSA : Migration
    {
        /// <summary>
        /// Overrides Migration.BuildTargetModel, which EF Core uses to obtain the migration's
        /// TargetModel. The method sends no SQL and reads no data. It only records the shape of the
        /// schema and the seed rows as they stand after this migration, so that later model
        /// comparisons and seed-data differences have a fixed reference. Each entity is addressed
        /// by its full type-name string rather than by a CLR type, which keeps this description
        /// buildable even if those classes later change.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The ProductVersion annotation stores the EF Core tool version string as model
            // metadata. It defines no column, index or row, so editing it changes nothing in the
            // database.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Entry definitions, the root of the entry side of the model. Each row names a type in
            // BL_Type, and its Id is the value that parameter, device, port-action and action-set
            // definition rows below store in RefIdEingangDefinition. Because the entity is named
            // by a string, this block does not depend on the current shape of a
            // DBEingangDefinitionModel class.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
                {
                    // Guid primary key stored as TEXT in column ID, configured identically in all
                    // seventeen entity types. ValueGeneratedOnAdd lets EF create a Guid when an
                    // added entity still holds Guid.Empty. HasData always requires explicit key
                    // values, so every seed row below carries its own Id and generation never
                    // applies to seeded data.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required text with no explicit column name, so the column is called BL_Type
                    // after the property. Seeded values have the form 'Namespace.TypeName,
                    // AssemblyName', one distinct adapter type name per row, all in the same
                    // assembly. The value is plain text, so renaming such a type or its assembly
                    // leaves the stored name unchanged until the matching HasData row is edited.
                    b.Property<string>("BL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional text in S_COMMENT. S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and
                    // S_MANDANTTOKEN appear with the same names and types in every entity of this
                    // model. The five seeded entry definitions leave Comment out, so it is null
                    // for them.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Non-nullable DateTime kept as TEXT in S_LASTCHANGE. Every seed row in this
                    // model passes the same DateTimeKind.Unspecified value. Seed rows are compared
                    // by value between models, so editing this timestamp on a seeded row is by
                    // itself a data change for that row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required audit text in S_LASTMODIFIER, mapped NOT NULL. Each seeded table
                    // uses its own marker string here, in this table EingangDefinitionSeedData.
                    // Any new HasData row must set it, or its insert would violate the NOT NULL
                    // column.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional text in S_MANDANTTOKEN. No seed row anywhere in this model sets it,
                    // so every seeded definition carries null. No index includes it.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required text that the unique index below makes distinct across the whole
                    // table. The five seeded names differ from one another. A further row reusing
                    // one of them fails on insert, whatever its MandantToken.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Plain INTEGER with no index and no uniqueness in this table, so two entry
                    // definitions may share a number. The seeded rows use 1 through 5.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Primary key on Id alone. None of the relationships declared later uses
                    // HasPrincipalKey, so each foreign key aimed at this entity targets this
                    // column.
                    b.HasKey("Id");

                    // Unique index on Name only. Since MandantToken is not part of it, two rows
                    // with different tokens still cannot share a name.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Explicit table name TAB_EINGANGDEFINITION. Every entity here sets its table
                    // this way, so the table names are fixed by these strings and not by class or
                    // property names.
                    b.ToTable("TAB_EINGANGDEFINITION");

                    // Seeds five rows as anonymous objects whose member names must match the
                    // properties declared above, and properties that are left out become null. The
                    // row named Standard has Id e0100000-0000-0000-4000-000000000000. Thirteen
                    // EingangPortaktionDefinition rows, four PortaktionsetDefinition rows, three
                    // EingangParameterDefinition rows and three EingangGeraeteDefinition rows
                    // carry that value as RefIdEingangDefinition.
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

            // Link table that pairs an entry definition with a device definition. Apart from the
            // audit columns it holds only the two Guid references, which become foreign keys in
            // the relationship pass at the end of the method.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    // Surrogate Guid key. Unlike the alternate-key link tables further down, the
                    // pair of references here is neither a key nor a unique index, so the schema
                    // does not reject the same entry/device pair appearing twice.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // In this table the seed rows fill S_COMMENT with the name of the linked
                    // device definition. For example, every row with RefIdGeraeteDefinition
                    // da000fff-ffff-0000-1000-000000000000 has the Comment 'Wandleser', which is
                    // that definition's Name.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Same TEXT-stored audit timestamp as elsewhere. All eleven link rows seeded
                    // below share one value.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. Seed rows use the marker EingangGeraeteDefinitionSeedData, which
                    // sets them apart from rows written with any other modifier string.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token column, unset in every seeded link row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Non-nullable Guid that the required relationship below points at an
                    // EingangDefinition Id. Deleting that entry definition removes its link rows
                    // here by cascade.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    // Non-nullable Guid pointing at a GeraeteDefinition Id. For example,
                    // d0200fff-ffff-0000-1000-000000000000 resolves to the seeded device
                    // definition 'I/O-Box RS-485'. Deleting a device definition removes its links
                    // here by cascade.
                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on the surrogate Id only, as noted for this table.
                    b.HasKey("Id");

                    // Non-unique index on the first foreign key column, so joins and cascade
                    // deletes from the entry-definition side can use an index.
                    b.HasIndex("RefIdEingangDefinition");

                    // Matching non-unique index for the device-definition side. No composite index
                    // exists here that could cover either column.
                    b.HasIndex("RefIdGeraeteDefinition");

                    // Maps to TAB_EINGANGGERAETEDEFINITION.
                    b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                    // Eleven link rows. Standard and EMA passiv each get three device definitions
                    // (Wandleser mit I/O-Box, Wandleser, I/O-Box RS-485). The electronic cylinder
                    // entry gets only the Schließzylinder definition. EMA aktiv and Fahrstuhl each
                    // get Wandleser and I/O-Box RS-485. Many Ids differ only in a few hex digits,
                    // so a copied row whose Id is not changed collides with the primary key.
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

            // Concrete entries per controller profile, with no seed data. Each row belongs to one
            // ProfilTuercontroller and is typed by one EingangDefinition. EingangParameter and
            // EingangPortaktion rows hang off it through RefIdEingang.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    // Guid key that TAB_EINGANGPARAMETER and TAB_EINGANGPORTAKTION store as
                    // RefIdEingang. Removing an entry therefore cascades into both tables.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional text with no index. This differs from the Bezeichnung of
                    // ProfilTuercontroller, which is required and unique.
                    b.Property<string>("Bezeichnung")
                        .HasColumnType("TEXT");

                    // Optional comment column, the same as in every table.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp as TEXT. No default value is configured, so code that
                    // inserts entries must set it.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required modifier text. Inserting an entry without it violates the NOT NULL
                    // column.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token column with no index.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required name that is unique only together with RefIdProfilTuercontroller.
                    // Two profiles may each hold an entry called 'Tür 1', but one profile cannot
                    // hold two.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required reference that types the entry. Deleting an EingangDefinition
                    // cascades to every entry of that definition in every profile, and from there
                    // to their parameters and port actions.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    // Owning profile, required and cascading. The only seeded profile, Standard,
                    // has Id 00000000-0000-0000-c000-000000000001, and an entry joins it by
                    // storing that value.
                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    // Optional string with no foreign key, index or check in this model, so its
                    // value is not matched against any table here.
                    b.Property<string>("RefTokenGlobalEingang")
                        .HasColumnType("TEXT");

                    // Optional text without constraints.
                    b.Property<string>("Symbol")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Separate index on the profile foreign key. Neither composite index below
                    // starts with RefIdProfilTuercontroller, so without this one, lookups or
                    // cascades by profile could not use an index.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Enforces one name per profile, as described at Name. The leading column is
                    // Name, so this index does not serve profile-only lookups.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Non-unique composite index, so a profile may hold several entries of the
                    // same definition. It starts with RefIdEingangDefinition and therefore also
                    // serves that foreign key, which is why no single-column index on
                    // RefIdEingangDefinition is declared.
                    b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

                    // Maps to TAB_EINGANG.
                    b.ToTable("TAB_EINGANG");
                });

            // Assigns parameter definitions to entry definitions. The alternate key allows each
            // (entry definition, parameter definition) pair only once.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    // Surrogate Guid key. The alternate key below forms a second, composite
                    // identity for the same row.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // No seed row in this table sets Comment.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp as TEXT, shared by all five seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker here is EingangParameterDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in every seed row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Non-nullable reference to EingangDefinition. It is also the leading column
                    // of the alternate key, which makes it part of a key.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    // Non-nullable reference to ParameterDefinition and the second column of the
                    // alternate key.
                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // The alternate key adds a unique constraint on the pair and turns both
                    // columns into key properties. EF refuses to modify key properties on a
                    // tracked entity, so moving an assignment to another parameter or entry
                    // definition means deleting the row and adding a new one. Its leading column
                    // covers RefIdEingangDefinition lookups.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

                    // Index for the second foreign key. The alternate key starts with
                    // RefIdEingangDefinition, so it cannot serve searches on
                    // RefIdParameterDefinition alone.
                    b.HasIndex("RefIdParameterDefinition");

                    // Maps to TAB_EINGANGPARAMETERDEFINITION.
                    b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                    // Five rows. Standard gets parameter definitions Nr 1, 2 and 3, while the
                    // electronic cylinder and EMA passiv definitions get only Nr 3. EMA aktiv and
                    // Fahrstuhl get no parameters. A sixth row repeating an existing pair would
                    // break the alternate key even with a fresh Id.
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

            // Per-entry parameter values with no seed data. Each row stores Value and IsActive for
            // one parameter definition on one TAB_EINGANG row.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    // Surrogate Guid key. The unique composite index below also identifies the row
                    // by its two references.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Non-nullable boolean stored as INTEGER, so each row carries its own flag. No
                    // constraint links it to the definition's IsActivable or IsActiveStandard
                    // values.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    // Audit timestamp. It must be supplied on insert because no default is
                    // configured.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required modifier text.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token column.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required reference to TAB_EINGANG with cascade delete, so removing an entry
                    // removes all its parameter values.
                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    // Points straight at ParameterDefinition, not at an EingangParameterDefinition
                    // row. No constraint in this model requires the parameter to be among those
                    // assigned to the entry's definition.
                    b.Property<Guid>("RefIdParameterDefinition")
                        .HasColumnType("TEXT");

                    // Plain integer. The definition's ValueMin and ValueMax are not enforced here.
                    // For example, parameter Nr 3 defines 1 to 3600, but the column itself accepts
                    // any int.
                    b.Property<int>("Value")
                        .HasColumnType("INTEGER");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Single-column index for the parameter-definition foreign key. The unique
                    // index below starts with RefIdEingang, so it covers the other foreign key
                    // instead.
                    b.HasIndex("RefIdParameterDefinition");

                    // At most one value per parameter per entry. A second insert for the same
                    // (entry, parameter definition) pair fails, so changing a value means updating
                    // the existing row.
                    b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
                        .IsUnique();

                    // Maps to TAB_EINGANGPARAMETER.
                    b.ToTable("TAB_EINGANGPARAMETER");
                });

            // Assigns port-action definitions to entry definitions and gives each assignment count
            // bounds, a count, and a sort value. Action-set link rows and per-entry
            // EingangPortaktion rows both refer to these assignments.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    // Guid key that both TAB_EINGANGPORTAKTION and
                    // TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION store as
                    // RefIdEingangPortaktionDefinition. Deleting an assignment therefore cascades
                    // into both tables.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Integer with no range constraint. In every seeded row it lies between
                    // MinAnzahl and MaxAnzahl. For example, it is 2 with bounds 0 and 2 on the
                    // deny-signalling rows, and 0 with bounds 0 and 1 on the IOBox sabotage rows.
                    b.Property<int>("AutomappingAnzahl")
                        .HasColumnType("INTEGER");

                    // This entity has no Name column, and the seed rows use Comment as the
                    // readable label of each assignment.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp, identical for every seed row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker here is EingangPortaktionDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in all seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Upper count bound. Seeded values are 1 or 2, and no constraint ties it to
                    // MinAnzahl.
                    b.Property<int>("MaxAnzahl")
                        .HasColumnType("INTEGER");

                    // Lower count bound. Seeded values are 0 or 1, so a MinAnzahl of 0 appears on
                    // many optional-looking rows, while rows such as reading a badge use 1.
                    b.Property<int>("MinAnzahl")
                        .HasColumnType("INTEGER");

                    // Reference to EingangDefinition and leading column of the alternate key.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    // Reference to PortaktionDefinition. One port action can be assigned to
                    // several entry definitions. 'Ausweis lesen' (Nr 101) is assigned to all five,
                    // once each, as the alternate key requires.
                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Ordering value with no index and no uniqueness, and ties occur. The two
                    // Standard alarm rows both use 100, and the two Standard relay rows both use
                    // 50, so an order based on this column alone leaves each pair unordered.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // One assignment per (entry definition, port-action definition) pair. Both
                    // columns become key properties, which cannot be changed on a tracked entity.
                    b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

                    // Index for the port-action foreign key. The alternate key begins with
                    // RefIdEingangDefinition, so this column needs its own index.
                    b.HasIndex("RefIdPortaktionDefinition");

                    // Maps to TAB_EINGANGPORTAKTIONDEFINITION.
                    b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                    // Seed counts per entry definition: thirteen for Standard, four for the
                    // electronic cylinder, fourteen for EMA passiv, six for EMA aktiv and five for
                    // Fahrstuhl. To trace one: the Standard row 'Türrelais schalten' (Id
                    // e0100000-0001-0000-6000-000000000000) references PortaktionDefinition Nr 1
                    // 'Tuerrelais Zeitdauer ein'. That assignment is in turn placed into the
                    // Standard set 'Zutritt frei ein' by a link row in the action-set table.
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

            // Per-entry action assignments with no seed data. Each row binds one entry, one
            // port-action assignment of an entry definition, one concrete device and one module
            // port-action definition, and stores a Dauer value. All four references are required
            // and cascade on delete.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    // Surrogate Guid key. None of the indexes below is unique, so no reference
                    // combination identifies a row on its own.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Integer with no range constraint. The referenced ModulPortaktionDefinition
                    // row carries DauerMin, DauerMax and DauerStandard (for example 1, 255 and 5
                    // for a relay), but the schema does not compare them with this value.
                    b.Property<int>("Dauer")
                        .HasColumnType("INTEGER");

                    // Audit timestamp, required on insert because no default is set.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required modifier text.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token column.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required reference to TAB_EINGANG. Deleting the entry deletes its action
                    // rows.
                    b.Property<Guid>("RefIdEingang")
                        .HasColumnType("TEXT");

                    // Reference to the entry-definition-level assignment. It leads both composite
                    // indexes below, which therefore also serve it as a foreign-key index.
                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Required reference to a concrete device in TAB_GERAET. Deleting that device
                    // deletes every action row that uses it.
                    b.Property<Guid>("RefIdGeraet")
                        .HasColumnType("TEXT");

                    // Required reference that picks the module port and port action the row is
                    // carried out on. Deleting that module port-action definition cascades here.
                    b.Property<Guid>("RefIdModulPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Single-column index on RefIdEingang. Both composite indexes start with
                    // RefIdEingangPortaktionDefinition, so neither can serve entry-only lookups or
                    // cascades.
                    b.HasIndex("RefIdEingang");

                    // Single-column index on RefIdGeraet, needed for the same reason when a device
                    // is deleted or looked up.
                    b.HasIndex("RefIdGeraet");

                    // Single-column index for the module port-action foreign key, which appears in
                    // no other index.
                    b.HasIndex("RefIdModulPortaktionDefinition");

                    // Non-unique composite index, so one entry may hold several rows for the same
                    // assignment. Its leading column makes it the foreign-key index for
                    // RefIdEingangPortaktionDefinition.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

                    // Second non-unique composite index, keyed by assignment and then device, for
                    // lookups of an assignment's rows on one device.
                    b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

                    // Maps to TAB_EINGANGPORTAKTION.
                    b.ToTable("TAB_EINGANGPORTAKTION");
                });

            // Concrete devices per profile with no seed data. Each row is typed by a device
            // definition and has an address and a name, and each of these is unique within its
            // profile.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    // Guid key stored by TAB_EINGANGPORTAKTION as RefIdGeraet.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required text address, unique only together with RefIdProfilTuercontroller,
                    // so the same address can exist once per profile. The comparison is on text,
                    // so '01' and '1' count as different addresses.
                    b.Property<string>("Adresse")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional label text without constraints.
                    b.Property<string>("Beschriftung")
                        .HasColumnType("TEXT");

                    // Optional comment column.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp, required on insert.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required modifier text.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token column.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Optional location text without constraints.
                    b.Property<string>("Montageort")
                        .HasColumnType("TEXT");

                    // Required name, unique per profile through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required device-definition reference. Deleting the definition removes every
                    // device of that type in all profiles, and with them their
                    // TAB_EINGANGPORTAKTION rows.
                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    // Required owning profile with cascade delete.
                    b.Property<Guid>("RefIdProfilTuercontroller")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Single-column index for the device-definition foreign key, which no
                    // composite index covers.
                    b.HasIndex("RefIdGeraeteDefinition");

                    // Single-column profile index. Both unique composite indexes lead with Adresse
                    // or Name, so neither helps profile-only queries.
                    b.HasIndex("RefIdProfilTuercontroller");

                    // Prevents two devices in one profile from sharing an address.
                    b.HasIndex("Adresse", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Prevents two devices in one profile from sharing a name. Address and name
                    // are checked independently, so a new device must avoid both.
                    b.HasIndex("Name", "RefIdProfilTuercontroller")
                        .IsUnique();

                    // Maps to TAB_GERAET.
                    b.ToTable("TAB_GERAET");
                });

            // Device definitions, each bound to one hardware definition. Four are seeded, and all
            // four reference the single RS485 hardware row.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    // Guid key referenced as RefIdGeraeteDefinition from ModulPortDefinition,
                    // EingangGeraeteDefinition and Geraet. All three relationships cascade from
                    // here.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column, left unset by the seed rows here.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Integer code with no constraint. The seed rows use 0, 1 and 2, with 2 on two
                    // rows.
                    b.Property<int>("GeraeteTyp")
                        .HasColumnType("INTEGER");

                    // Nullable bool stored as INTEGER, the only nullable value-type property in
                    // this model. No seed row sets it, so it is null for all four definitions.
                    b.Property<bool?>("IstAdresseFest")
                        .HasColumnType("INTEGER");

                    // Audit timestamp, the same for every seed row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is GeraeteDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required and unique across the table through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Integer with no index, unlike Name. The seeded rows use 1 to 4.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Required reference to HardwareDefinition with cascade delete.
                    b.Property<Guid>("RefIdHardwareDefinition")
                        .HasColumnType("TEXT");

                    // Ordering value with no constraint that differs from Nr in the seed rows:
                    // Wandleser 1, I/O-Box RS-485 2, the Schließzylinder definition 3 and
                    // Wandleser mit I/O-Box 4.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    // Optional text, unset by all four seed rows.
                    b.Property<string>("StandardAdresse")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique index on Name across all device definitions.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Index for the hardware foreign key.
                    b.HasIndex("RefIdHardwareDefinition");

                    // Maps to TAB_GERAETEDEFINITION.
                    b.ToTable("TAB_GERAETEDEFINITION");

                    // Four rows with distinct names, as the unique index requires. Each sets
                    // RefIdHardwareDefinition to a4850000-0000-0000-0000-000000000000, the Id of
                    // the RS485 row seeded in the next entity.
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

            // Hardware definitions, at the top of the definition chain. Each device definition
            // references one, so deleting a row here cascades through device definitions to their
            // ports, module port actions, entry links and concrete devices.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
                {
                    // Guid key stored by device definitions as RefIdHardwareDefinition.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column. The single seed row uses it for a short
                    // description.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Required text holding an assembly-qualified type name in the same 'TypeName,
                    // AssemblyName' form as BL_Type, in a column named HAL_Type after the
                    // property.
                    b.Property<string>("HAL_Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Audit timestamp for the single seed row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is HardwareDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required, and unique across the table through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique index on Name.
                    b.HasIndex("Name")
                        .IsUnique();

                    // Maps to TAB_HARDWAREDEFINITION.
                    b.ToTable("TAB_HARDWAREDEFINITION");

                    // Single row named RS485. Its Id a4850000-0000-0000-0000-000000000000 is the
                    // RefIdHardwareDefinition of all four seeded device definitions, so those rows
                    // rely on this one being present.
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

            // Ports of a device definition, numbered by PortNr. Module port-action definitions
            // then state which port actions each port supports.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    // Guid key stored by ModulPortaktionDefinition as RefIdModulPortDefinition.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column. Every seed row here fills it with a longer
                    // description of the port.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp for the seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is ModulPortDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Optional short port description. It is separate from Comment and is not
                    // indexed.
                    b.Property<string>("PortBeschreibung")
                        .HasColumnType("TEXT");

                    // Integer with no uniqueness. Numbers repeat across device definitions (PortNr
                    // 0 appears on three of them), and the schema does not stop two ports of one
                    // definition from sharing a number.
                    b.Property<int>("PortNr")
                        .HasColumnType("INTEGER");

                    // Required owning device definition with cascade delete.
                    b.Property<Guid>("RefIdGeraeteDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Index for the device-definition foreign key.
                    b.HasIndex("RefIdGeraeteDefinition");

                    // Maps to TAB_MODULPORTDEFINITION.
                    b.ToTable("TAB_MODULPORTDEFINITION");

                    // Twenty-eight ports: nine for Wandleser mit I/O-Box, five for Wandleser, nine
                    // for I/O-Box RS-485 and five for the Schließzylinder definition. For example,
                    // PortNr 11 of I/O-Box RS-485 has Id d0200011-ffff-0000-3000-000000000000, and
                    // four module port-action rows reference that port.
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

            // Binds a port action to a module port and gives duration bounds and two type codes.
            // This is the level at which a device definition's port is given the actions it can
            // carry out.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    // Guid key stored by TAB_EINGANGPORTAKTION as RefIdModulPortaktionDefinition.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column. The seed rows use it as a label naming the device,
                    // port and action.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Upper duration bound with no constraint. Seeded values are 255 on timed
                    // relay rows, 6 on sequence rows, 50 on the radio-close row, and 0 where no
                    // bound is set.
                    b.Property<int>("DauerMax")
                        .HasColumnType("INTEGER");

                    // Lower duration bound. Seeded values are 0 or 1.
                    b.Property<int>("DauerMin")
                        .HasColumnType("INTEGER");

                    // Default duration. In each seeded row it lies between DauerMin and DauerMax,
                    // for example 5 within 1 to 255, 3 within 1 to 6, and 8 within 0 to 50, but no
                    // check constraint requires this.
                    b.Property<int>("DauerStandard")
                        .HasColumnType("INTEGER");

                    // Integer code with no constraint. Seeded values are 0, 1, 3 and 4, and 4
                    // appears only on the radio-close row.
                    b.Property<int>("DauerTyp")
                        .HasColumnType("INTEGER");

                    // Audit timestamp for the seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is ModulPortaktionDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in every seed row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Integer code. Seed rows use only 0 and 1.
                    b.Property<int>("ModulAktionTyp")
                        .HasColumnType("INTEGER");

                    // Required module port reference and leading column of the alternate key.
                    b.Property<Guid>("RefIdModulPortDefinition")
                        .HasColumnType("TEXT");

                    // Required port-action reference and second column of the alternate key.
                    b.Property<Guid>("RefIdPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Each (module port, port action) pair exists only once, so one port may list
                    // many actions and one action may be offered by many ports, but never the same
                    // pairing twice. Both columns become key properties and cannot be modified on
                    // a tracked entity.
                    b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

                    // Index for the port-action foreign key, needed because the alternate key
                    // starts with RefIdModulPortDefinition.
                    b.HasIndex("RefIdPortaktionDefinition");

                    // Maps to TAB_MODULPORTAKTIONDEFINITION.
                    b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                    // Example trace: row d0200011-0001-0000-9000-000000000000 joins PortNr 11 of
                    // I/O-Box RS-485 to PortaktionDefinition Nr 1, with DauerMin 1, DauerMax 255
                    // and DauerStandard 5. The same port also carries Nr 3 and the lift relay
                    // actions Nr 31 and 33, four distinct pairs as the alternate key requires.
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

            // Parameter definitions with integer value ranges and activation flags. Three are
            // seeded, and both Name and Nr are unique.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
                {
                    // Guid key stored as RefIdParameterDefinition by both
                    // EingangParameterDefinition and EingangParameter.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column, unset by the seed rows here.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Non-nullable boolean stored as INTEGER. Nr 1 is seeded false, and Nr 2 and 3
                    // are seeded true.
                    b.Property<bool>("IsActivable")
                        .HasColumnType("INTEGER");

                    // Non-nullable default-activation flag. Nr 1 is seeded true although it is not
                    // activable, while Nr 2 and 3 are seeded false.
                    b.Property<bool>("IsActiveStandard")
                        .HasColumnType("INTEGER");

                    // Audit timestamp for the three seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is ParameterDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required name, unique through the index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required integer, unique through its own index, so parameters can be found
                    // by number as well as by name.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Upper value bound: 600 for Nr 1 and 2, and 3600 for Nr 3.
                    b.Property<int>("ValueMax")
                        .HasColumnType("INTEGER");

                    // Lower value bound: 0 for Nr 1, and 1 for Nr 2 and 3.
                    b.Property<int>("ValueMin")
                        .HasColumnType("INTEGER");

                    // Default value, within range in each seed row: 0 in 0 to 600, 30 in 1 to 600,
                    // and 60 in 1 to 3600.
                    b.Property<int>("ValueStandard")
                        .HasColumnType("INTEGER");

                    // Integer code with no constraint. It is 1 in all three seed rows.
                    b.Property<int>("ValueTyp")
                        .HasColumnType("INTEGER");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique index on Name.
                    b.HasIndex("Name")
                        .IsUnique();

                    // A second, independent unique index on Nr, so a new definition must avoid
                    // both an existing name and an existing number.
                    b.HasIndex("Nr")
                        .IsUnique();

                    // Maps to TAB_PARAMETERDEFINITION.
                    b.ToTable("TAB_PARAMETERDEFINITION");

                    // Three rows, Nr 1 to 3, with distinct names. Their Ids are what the five
                    // EingangParameterDefinition seed rows reference, three of them the Nr 3 Id.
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

            // Catalogue of port actions keyed by Guid and numbered by a unique Nr. Entry-level and
            // module-level assignments both point here.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b =>
                {
                    // Guid key stored as RefIdPortaktionDefinition by EingangPortaktionDefinition
                    // and ModulPortaktionDefinition.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column, unset in all seed rows.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp for the seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is PortaktionDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required name with no index, so names may repeat as far as the schema is
                    // concerned.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required integer that the unique index below makes the catalogue's stable
                    // number.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique index on Nr. Thirty seeded numbers from 0 to 306 leave gaps (12 and
                    // 15 are absent, for example), and uniqueness alone does not require them to
                    // be contiguous.
                    b.HasIndex("Nr")
                        .IsUnique();

                    // Maps to TAB_PORTAKTIONDEFINITION.
                    b.ToTable("TAB_PORTAKTIONDEFINITION");

                    // Thirty rows with distinct Nr values. For example, Nr 101 'Ausweis lesen' has
                    // Id ffffffff-0101-0000-5000-000000000000, which five entry-level assignments
                    // and four module-level rows reference. Some rows, such as Nr 110, have no
                    // assignment among the seed data.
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

            // Link table that places entry port-action assignments into action sets. The alternate
            // key permits each (assignment, set) pair once, and one assignment may belong to
            // several sets.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    // Surrogate Guid key next to the composite alternate key.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column. The seed rows use it as a label of the pairing.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp for the seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker here is PortaktionsetPortaktionDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in all seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required assignment reference and leading column of the alternate key.
                    b.Property<Guid>("RefIdEingangPortaktionDefinition")
                        .HasColumnType("TEXT");

                    // Required action-set reference and second alternate-key column.
                    b.Property<Guid>("RefIdPortaktionsetDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique (assignment, set) pair whose columns are key properties and cannot be
                    // modified on a tracked entity. Moving an assignment to another set therefore
                    // takes a delete and a new insert.
                    b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

                    // Index for the set foreign key, needed because the alternate key leads with
                    // the assignment column.
                    b.HasIndex("RefIdPortaktionsetDefinition");

                    // Maps to TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION.
                    b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                    // Example: the Standard set 'Zutritt frei ein' (Id
                    // e0100000-ffff-0001-7000-000000000000) receives three assignments: Türrelais
                    // schalten, Zutritt frei signalisieren (Zeit) and (Seq). The EMA passiv
                    // assignment e0300000-0016-0000-6000-000000000000 appears twice, once in set
                    // Nr 3 and once in set Nr 4, which the alternate key allows because the pairs
                    // differ.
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

            // Named action sets per entry definition. Each set's Nr is unique only within its
            // entry definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    // Guid key stored by the link table as RefIdPortaktionsetDefinition, with
                    // cascade delete of its link rows.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Optional comment column, unset in the seed rows here.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Audit timestamp for the seed rows.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is PortaktionsetDefinitionSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed rows.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Required name with no index. The same name recurs across entry definitions,
                    // for example 'Zutritt frei ein' four times.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Required number and leading column of the alternate key.
                    b.Property<int>("Nr")
                        .HasColumnType("INTEGER");

                    // Required owning entry definition and second alternate-key column.
                    b.Property<Guid>("RefIdEingangDefinition")
                        .HasColumnType("TEXT");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Makes Nr unique per entry definition rather than globally. Nr 1 exists for
                    // Standard, the electronic cylinder, EMA passiv and Fahrstuhl, each a
                    // different pair, while a second Nr 1 under Standard would be rejected.
                    b.HasAlternateKey("Nr", "RefIdEingangDefinition");

                    // Index for the entry-definition foreign key, needed because the alternate key
                    // starts with Nr.
                    b.HasIndex("RefIdEingangDefinition");

                    // Maps to TAB_PORTAKTIONSETDEFINITION.
                    b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                    // Seventeen rows: Standard has Nr 1, 2, 3 and 6, the cylinder has 1 and 2, EMA
                    // passiv has 1, 2, 3, 4, 6 and 7, EMA aktiv has 2, 5 and 7, and Fahrstuhl has
                    // 1 and 6. The numbers need not be contiguous within one entry definition.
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

            // Controller profiles. Per-profile entries and devices reference this table, so
            // deleting a profile cascades to its entries and devices and, through them, to their
            // parameter and action rows.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
                {
                    // Guid key stored as RefIdProfilTuercontroller by TAB_EINGANG and TAB_GERAET.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required text, unique across all profiles through the index below.
                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Optional comment column, unset in the seed row.
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Non-nullable boolean stored as INTEGER with no unique filter, so the schema
                    // does not limit how many profiles are marked as standard. The seed marks
                    // exactly one.
                    b.Property<bool>("IsStandard")
                        .HasColumnType("INTEGER");

                    // Audit timestamp for the seed row.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // Required. The seed marker is ProfilTuercontrollerSeedData.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    // Optional token, unset in the seed row.
                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    // Primary key on Id.
                    b.HasKey("Id");

                    // Unique index on Bezeichnung, so a new profile cannot reuse the name
                    // 'Standard'.
                    b.HasIndex("Bezeichnung")
                        .IsUnique();

                    // Maps to TAB_PROFIL_TUERCONTROLLER.
                    b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                    // One row, 'Standard', with IsStandard true and Id
                    // 00000000-0000-0000-c000-000000000001. It is the only profile present before
                    // any other data is added.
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

            // Second pass: foreign keys, declared after every entity type and its key. Each
            // relationship below has the same shape: HasOne with a reference navigation named
            // after the principal type, WithMany() with no collection navigation on the principal,
            // the key on an existing Guid property, cascade delete, and IsRequired. Each foreign
            // key targets the principal's Id.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
                {
                    // Link row to its entry definition. Deleting the definition deletes its device
                    // links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Link row to its device definition. Deleting the definition deletes its entry
                    // links.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of the per-profile entry table.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
                {
                    // An entry requires its definition. Deleting an entry definition removes
                    // matching entries in every profile, and then their parameter and action rows.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // An entry requires its profile. Deleting a profile removes its entries.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of the entry-definition/parameter-definition assignments.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
                {
                    // Deleting an entry definition removes its parameter assignments.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a parameter definition removes its assignments to entry
                    // definitions.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of per-entry parameter values.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
                {
                    // Values require their entry and vanish with it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Values require their parameter definition. Deleting it removes that
                    // parameter's value rows from every entry.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdParameterDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of entry-level port-action assignments.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
                {
                    // Deleting an entry definition removes its assignments, and from there their
                    // action-set links and per-entry action rows.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a port-action definition removes all entry-level assignments of it.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // EingangPortaktion is the only entity with four required parents, and deleting any
            // one of them deletes the row.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
                {
                    // Cascade from the entry.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingang")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Cascade from the entry-level assignment.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Cascade from the concrete device.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraet")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Cascade from the module port-action definition.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of concrete devices.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
                {
                    // Deleting a device definition removes every device of that type.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a profile removes its devices.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
                        .WithMany()
                        .HasForeignKey("RefIdProfilTuercontroller")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The single relationship of device definitions.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
                {
                    // Deleting a hardware definition removes its device definitions. With the seed
                    // data shown, deleting the RS485 row removes all four.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdHardwareDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The single relationship of module ports.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
                {
                    // Deleting a device definition removes its ports.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdGeraeteDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of module port-action definitions.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
                {
                    // Deleting a port removes its port-action rows, and then any per-entry actions
                    // that use them.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdModulPortDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a port-action definition removes its module-level rows as well.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Relationships of the action-set link table.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
                {
                    // Deleting an entry-level assignment removes its memberships in action sets.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdEingangPortaktionDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting an action set removes its membership rows but not the assignments
                    // themselves.
                    b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
                        .WithMany()
                        .HasForeignKey("RefIdPortaktionsetDefinition")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The single relationship of action sets.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
                {
                    // Deleting an entry definition removes its action sets, and through the link
                    // table their membership rows.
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
