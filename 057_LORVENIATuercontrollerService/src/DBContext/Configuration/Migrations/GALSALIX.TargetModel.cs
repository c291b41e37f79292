/*
 * Declares an EF Core model for door-controller configuration stored in SQLite. It has catalogues
 * of hardware, device, port, port-action, parameter and entrance definitions with seed rows, plus
 * per-profile entrances, devices, parameter values, port-action bindings and person links. Each
 * entity block names its CLR type as a string and maps every property to a TEXT or INTEGER column,
 * then sets the key, indexes, table name and seeds. A second run of Entity calls adds all foreign
 * keys once every type is declared, so a relationship can name any target. Seed rows refer to each
 * other only through literal Guids, so a changed Id must be changed in every row that quotes it.
 */
using System;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
	public partial class GALSALIX : Migration
	{
		/// <summary>
		/// Holds the whole model as it stands once this migration has run. EF Core compares it with
		/// the model built from the current DbContext to work out the next migration. Any edit here
		/// that the entity classes do not match shows up there as a schema or seed-data change.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			// An annotation stored with the model. It does not change the schema.
			modelBuilder
				.HasAnnotation("ProductVersion", "3.1.9");

			// Link rows between a person and an entrance. Each row has its own Id key instead of a
			// composite key made of the two references.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
				{
					// ValueGeneratedOnAdd makes EF create a Guid on the client when a new entity
					// still carries Guid.Empty. Seed rows must state their Ids, because HasData
					// does not accept a seed row without a key value. The property Id maps to
					// column ID.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Guid foreign keys are non-nullable and stored as TEXT. Without HasColumnName
					// the column keeps the property name, here "GALSALIXPersonId".
					b.Property<Guid>("GALSALIXPersonId")
						.HasColumnType("TEXT");

					// Optional S_COMMENT text. This table has no HasData block, so migrations
					// never insert or update its rows. Every link row, with its comment, comes
					// from application writes.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// EingangId refers to TAB_EINGANG.ID and keeps its property name as column
					// name. A Guid cannot be null, and the required cascade relationship declared
					// further down also makes the referenced entrance row mandatory. An Id with no
					// entrance row fails on save with a foreign-key error.
					b.Property<Guid>("EingangId")
						.HasColumnType("TEXT");

					// Every LastChange column is stored as TEXT in SQLite. The seeds use fixed
					// literals with DateTimeKind.Unspecified.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Required means NOT NULL. Every seed row sets LastModifier, because HasData
					// rejects a seed row that leaves a required property empty.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is nullable on every table. No seed row sets it, so seeded rows
					// carry NULL, and no index includes it.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Only the surrogate Id is the key. The person and entrance references are
					// ordinary columns, so EF allows either of them to change on a saved row. A
					// key column could not be modified in place.
					b.HasKey("Id");

					// Both indexes are non-unique and cover one column each. Nothing in the model
					// blocks the same person and entrance being linked twice.
					b.HasIndex("GALSALIXPersonId");

					// Lets the cascade from TAB_EINGANG find the link rows of a deleted entrance
					// without reading the whole table. It also serves queries for the persons
					// linked to one entrance.
					b.HasIndex("EingangId");

					// Table names are set explicitly. Only ID and the S_ audit columns are
					// renamed; all other columns carry their property names.
					b.ToTable("TAB_GALSALIX_PERSON_EINGANG");
				});

			// One row per person. The unique TransponderCodierung is the only business key the
			// database enforces here.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", b =>
				{
					// Primary key column ID of TAB_GALSALIX_PERSON. GALSALIXPersonId in the link
					// table holds these values. Persons are not seeded, so every Id comes from the
					// caller or from EF's client-side generation on add.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Optional free text in S_COMMENT. No index covers it, so a search by comment
					// reads every person row.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Non-nullable, with no database default. Every insert and update writes
					// whatever value the entity holds, and the model never stamps the time itself.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// NOT NULL in S_LASTMODIFIER. Persons have no seed rows, so the application
					// must fill this on every insert, or the save fails with a constraint error.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique TransponderCodierung index leaves MandantToken out. A coding is
					// therefore unique across all mandants together, not per mandant.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Nachname and Vorname are optional and not indexed.
					b.Property<string>("Nachname")
						.HasColumnType("TEXT");

					// Required but not unique, so two persons may show the same print while their
					// codings differ.
					b.Property<string>("TransponderAufdruck")
						.IsRequired()
						.HasColumnType("TEXT");

					// Required and covered by the unique index set below. The index compares with
					// SQLite's default binary collation, so two codings that differ only in letter
					// case count as different values.
					b.Property<string>("TransponderCodierung")
						.IsRequired()
						.HasColumnType("TEXT");

					// No key or index includes either name column. Two persons may share first
					// name, last name and transponder print, and only the coding or the Id tells
					// them apart.
					b.Property<string>("Vorname")
						.HasColumnType("TEXT");

					// Id is the primary key. TAB_GALSALIX_PERSON_EINGANG.GALSALIXPersonId refers
					// to it, and deleting a person removes those link rows through the cascade
					// declared further down.
					b.HasKey("Id");

					// Unique and required, so no two persons can share a coding, and NULL never
					// bypasses the index. A duplicate fails on save with a constraint error.
					b.HasIndex("TransponderCodierung")
						.IsUnique();

					// Maps the person type to TAB_GALSALIX_PERSON. This table and its link table
					// are the only ones in the model without seed data, and persons have no direct
					// reference to a profile.
					b.ToTable("TAB_GALSALIX_PERSON");
				});

			// Catalogue of entrance definitions. Configured entrances, parameter offers, accepted
			// devices, port actions and action sets all hang off one row here.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b =>
				{
					// Primary key of the entrance definitions. Five tables store it: TAB_EINGANG,
					// TAB_EINGANGGERAETEDEFINITION, TAB_EINGANGPARAMETERDEFINITION,
					// TAB_EINGANGPORTAKTIONDEFINITION and TAB_PORTAKTIONSETDEFINITION. Every one
					// of them is removed with the definition.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Holds a type and assembly name in the form "Namespace.TypeName,
					// AssemblyName". Renaming the class, its namespace or its assembly leaves
					// every seeded string naming a type that no longer exists. The column is
					// required, so a new row needs a value.
					b.Property<string>("BL_Type")
						.IsRequired()
						.HasColumnType("TEXT");

					// No seed row of this table sets Comment, so all six seeded definitions hold
					// NULL in S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Five seed rows share one LastChange literal, and the Programmierstation row
					// carries a later one. Editing any of these literals counts as a seed change,
					// and the next migration turns it into an update of that row.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Every seed row here carries the marker EingangDefinitionSeedData. No column
					// flags a row as seeded, so this text is the only visible difference from rows
					// written at run time.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique Name index leaves MandantToken out, so a definition name that one
					// mandant has taken is taken for all of them.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required and unique through the index below. The seeds already use Standard,
					// Elektronischer Schließzylinder, EMA passiv, EMA aktiv, Fahrstuhl and
					// Programmierstation, so a new definition needs a name outside this list.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Nr is a plain INTEGER without a constraint.
					b.Property<int>("Nr")
						.HasColumnType("INTEGER");

					// Only the Guid key is stored by related tables. Nr and Name never serve as a
					// foreign key target, so changing either on a saved row leaves every reference
					// intact.
					b.HasKey("Id");

					// Name is unique across the table, so the seeded names must stay distinct. Nr
					// has no index, so its uniqueness is not enforced; the seeds use 1 to 6.
					b.HasIndex("Name")
						.IsUnique();

					// TAB_EINGANGDEFINITION has no foreign key of its own. It is a root of the
					// cascade tree on the catalogue side, with five tables below it.
					b.ToTable("TAB_EINGANGDEFINITION");

					// Seed rows are matched to database rows by Id alone. Changing any other value
					// becomes an update of the existing row. Changing an Id becomes a delete plus
					// an insert, and because every relationship cascades, the delete also removes
					// every entrance of that type with its parameters, port actions and person
					// links.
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

			// Lists which device definitions an entrance definition accepts. Unlike the other link
			// tables here, the pair of references has no alternate key or unique index, so the
			// same pair can be stored twice.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
				{
					// Surrogate key of the entrance-device link. No table refers to it. It matters
					// only for matching seed rows to stored rows when later migrations compare
					// seed data.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Unlike most tables here, each seed row puts the accepted device definition's
					// name into S_COMMENT, for example "Wandleser" or "I/O-Box RS-485". The text
					// is a copy, so renaming the device definition leaves these comments
					// unchanged.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// The single Programmierstation link carries the later seed LastChange, and
					// the other eleven seed rows share the older value.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All twelve seed rows carry the marker EingangGeraeteDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// Neither index includes MandantToken, so filtering these links by mandant has
					// no index support.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Stored in a column of the same name, because no HasColumnName renames it.
					// The required cascade relationship makes it point at an existing entrance
					// definition.
					b.Property<Guid>("RefIdEingangDefinition")
						.HasColumnType("TEXT");

					// Names the accepted device definition. The plain "Wandleser" definition is
					// accepted by every seeded entrance definition except Nr 2, which accepts only
					// the Schließzylinder definition.
					b.Property<Guid>("RefIdGeraeteDefinition")
						.HasColumnType("TEXT");

					// Only Id is the key, and the two references form no alternate key. EF
					// therefore lets either reference change on a saved row, unlike the
					// alternate-key link tables further down.
					b.HasKey("Id");

					// Serves listing the device definitions accepted by one entrance definition.
					// It also serves the cascade from TAB_EINGANGDEFINITION.
					b.HasIndex("RefIdEingangDefinition");

					// Serves the reverse question, which entrance definitions accept a given
					// device definition, and the cascade from TAB_GERAETEDEFINITION.
					b.HasIndex("RefIdGeraeteDefinition");

					// TAB_EINGANGGERAETEDEFINITION records acceptance only. No constraint checks
					// the devices configured in TAB_GERAET or bound in TAB_EINGANGPORTAKTION
					// against it.
					b.ToTable("TAB_EINGANGGERAETEDEFINITION");

					// These rows refer to GeraeteDefinition Ids that are seeded further down. EF
					// orders seed inserts by foreign-key dependency, so the position of each block
					// in this method does not matter, but every referenced Id must exist among the
					// seeds. The entrance definitions get three, one, three, two, two and one
					// device definitions, counted in order of their Nr.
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

			// A configured entrance inside one profile, tied to one entrance definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
				{
					// Primary key of configured entrances. TAB_EINGANGPARAMETER,
					// TAB_EINGANGPORTAKTION and TAB_GALSALIX_PERSON_EINGANG store it, and each of
					// them loses its rows when the entrance is deleted.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Bezeichnung and Symbol are optional and unconstrained.
					b.Property<string>("Bezeichnung")
						.HasColumnType("TEXT");

					// Optional S_COMMENT text. Entrances are not seeded, so after migration this
					// table is empty until the application adds rows.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Written as the entity holds it on each save. The model does not refresh it
					// when another column of the entrance changes.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Required. Entrances are never seeded, so a save that leaves it null fails
					// with a NOT NULL constraint error.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique index on Name and profile does not include MandantToken. The
					// one-name-per-profile rule therefore holds regardless of mandant.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required, and unique only together with the profile. The index compares with
					// SQLite's binary collation, so "Tür 1" and "tür 1" are two different names in
					// one profile.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Chooses the entrance definition and thereby links the entrance to the
					// parameters, port actions and action sets that definition lists. Nothing in
					// the model stops this value changing on a saved row, and existing parameter
					// values and bindings stay as stored.
					b.Property<Guid>("RefIdEingangDefinition")
						.HasColumnType("TEXT");

					// Places the entrance in a profile. The required foreign key rejects a profile
					// Id that has no row in TAB_PROFIL_TUERCONTROLLER.
					b.Property<Guid>("RefIdProfilTuercontroller")
						.HasColumnType("TEXT");

					// Optional text with no foreign key and no index.
					b.Property<string>("RefTokenGlobalEingang")
						.HasColumnType("TEXT");

					// Symbol is free text, and no table in this model lists allowed symbols, so
					// any string is stored.
					b.Property<string>("Symbol")
						.HasColumnType("TEXT");

					// The surrogate Id is the key. Name plus profile is unique only through an
					// index, so renaming an entrance or moving it to another profile is an
					// ordinary column update that keeps all references.
					b.HasKey("Id");

					// The unique index leads with Name, so lookups and cascades by profile alone
					// need this separate index.
					b.HasIndex("RefIdProfilTuercontroller");

					// Name is unique only within a profile. Two entrances with the same name in
					// one profile fail on save, while the same name in two profiles is accepted.
					b.HasIndex("Name", "RefIdProfilTuercontroller")
						.IsUnique();

					// Non-unique, so a profile may hold any number of entrances of the same
					// definition. Since it leads with RefIdEingangDefinition, it also serves
					// lookups on that column, and no single-column index exists for it.
					b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");

					// TAB_EINGANG has two parents, TAB_EINGANGDEFINITION and
					// TAB_PROFIL_TUERCONTROLLER. Deleting either parent removes the entrance and
					// everything below it.
					b.ToTable("TAB_EINGANG");
				});

			// Lists which parameter definitions an entrance definition offers.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
				{
					// Surrogate key of an offer row. No table refers to it. The alternate key on
					// the two references is what makes each offer unique.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// No seed row here sets Comment, so all six seeded offers hold NULL in
					// S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// All six offer seeds share one LastChange literal. None of them belongs to
					// the Programmierstation definition, whose rows elsewhere carry the later
					// value.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker EingangParameterDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is outside the alternate key, so a parameter offered by a
					// definition is offered to every mandant alike.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Refers to TAB_EINGANGDEFINITION. A value that names no entrance definition
					// fails on insert with a foreign-key error.
					b.Property<Guid>("RefIdEingangDefinition")
						.HasColumnType("TEXT");

					// Second alternate-key column, pointing at TAB_PARAMETERDEFINITION. Parameter
					// Nr 3 is offered by three entrance definitions, which the alternate key
					// permits because the first column differs in each pair.
					b.Property<Guid>("RefIdParameterDefinition")
						.HasColumnType("TEXT");

					// The surrogate Id remains the primary key even though the alternate key
					// already identifies each row. Both are enforced, so a new row must satisfy
					// both.
					b.HasKey("Id");

					// The alternate key lets a parameter appear at most once per entrance
					// definition. EF treats alternate-key properties as read-only once the row is
					// saved, so moving a parameter to another definition means deleting the row
					// and adding a new one. The unique index leads with RefIdEingangDefinition, so
					// that column needs no index of its own.
					b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");

					// Only the second column of the alternate key needs its own index for lookups
					// and cascades.
					b.HasIndex("RefIdParameterDefinition");

					// TAB_EINGANGPARAMETERDEFINITION lists offers only. TAB_EINGANGPARAMETER
					// refers to TAB_PARAMETERDEFINITION directly, not to this table, so deleting
					// an offer leaves already stored values in place.
					b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

					// The first entrance definition offers parameters Nr 1 to 4, the second and
					// third offer only Nr 3, and the others offer none. Each
					// RefIdParameterDefinition must match a seeded parameter Id.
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
						});
				});

			// One configured parameter value for one entrance.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
				{
					// Surrogate key of a parameter value row. No table refers to it.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Optional S_COMMENT text. Parameter values are not seeded, so this table
					// starts empty.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Booleans are stored as INTEGER 0 or 1 in SQLite.
					b.Property<bool>("IsActive")
						.HasColumnType("INTEGER");

					// Holds whatever time the entity carried on its last save. No trigger or
					// default updates it.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Required on insert and on update alike. An update that sets it to null fails
					// just like an insert would.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is not part of the unique index, so one entrance holds at most
					// one value per parameter for all mandants together.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Leading column of the unique index below. That index also serves loading all
					// values of one entrance and the cascade from TAB_EINGANG, so the column has
					// no single-column index.
					b.Property<Guid>("RefIdEingang")
						.HasColumnType("TEXT");

					// Refers to the parameter definition itself, not to the offer row in
					// TAB_EINGANGPARAMETERDEFINITION. Deleting an offer therefore does not remove
					// values, but deleting the parameter definition does.
					b.Property<Guid>("RefIdParameterDefinition")
						.HasColumnType("TEXT");

					// Value has no range constraint in the database. The ValueMin and ValueMax of
					// the referenced parameter definition, for example 1..3600, are not applied
					// here.
					b.Property<int>("Value")
						.HasColumnType("INTEGER");

					// Keyed on Id. The entrance and parameter pair is unique only through an
					// index, not an alternate key, so EF lets a saved row be moved to another
					// parameter by an update.
					b.HasKey("Id");

					// The unique index leads with RefIdEingang, so RefIdParameterDefinition needs
					// this separate index for lookups and cascades.
					b.HasIndex("RefIdParameterDefinition");

					// The unique index allows one value row per entrance and parameter. A second
					// row for the same pair fails on save. The database does not check that the
					// parameter is listed for the entrance's definition in
					// TAB_EINGANGPARAMETERDEFINITION.
					b.HasIndex("RefIdEingang", "RefIdParameterDefinition")
						.IsUnique();

					// TAB_EINGANGPARAMETER sits below TAB_EINGANG on the configuration side and
					// below TAB_PARAMETERDEFINITION on the catalogue side, and deleting a parent
					// on either side removes it.
					b.ToTable("TAB_EINGANGPARAMETER");
				});

			// Lists the port actions each entrance definition uses, with count limits and a sort
			// key.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
				{
					// Primary key stored by TAB_EINGANGPORTAKTION and by
					// TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION. Deleting one of
					// these rows removes the bindings of every configured entrance that used it,
					// across all profiles.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// In every seed row MinAnzahl ≤ AutomappingAnzahl ≤ MaxAnzahl holds, for
					// example 0 ≤ 2 ≤ 2 for "Zutritt verweigert signalisieren (Seq)" and 0 ≤ 0 ≤ 1
					// for "Sabotageport IOBox überwachen". No check constraint enforces this
					// order.
					b.Property<int>("AutomappingAnzahl")
						.HasColumnType("INTEGER");

					// Each seed row fills S_COMMENT with a label naming definition and action, for
					// example "Fahrstuhl Ausweis lesen". The label is free text and is not
					// compared with the rows it describes.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// The five Programmierstation rows carry the later seed LastChange value, and
					// all other seed rows share the older one.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker EingangPortaktionDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is outside the alternate key, so the rule of one row per port
					// action and entrance definition holds across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Upper bound on bindings of this action per entrance. In the seeds it is 2
					// for the denied-access, alarm (Seq) and Programmierstation write-result rows,
					// and 1 everywhere else. No constraint applies it to TAB_EINGANGPORTAKTION.
					b.Property<int>("MaxAnzahl")
						.HasColumnType("INTEGER");

					// Lower bound on bindings per entrance. "Ausweis lesen" has 1 in all six
					// entrance definitions, while actions such as "Tasterport überwachen" have 0.
					b.Property<int>("MinAnzahl")
						.HasColumnType("INTEGER");

					// First alternate-key column. The third entrance definition gets the most seed
					// rows, fourteen, the first gets thirteen and the second only four.
					b.Property<Guid>("RefIdEingangDefinition")
						.HasColumnType("TEXT");

					// The port action taken from TAB_PORTAKTIONDEFINITION. "Ausweis lesen" is
					// listed by all six entrance definitions, each time in its own row with its
					// own Id, so changing it for one definition leaves the others alone.
					b.Property<Guid>("RefIdPortaktionDefinition")
						.HasColumnType("TEXT");

					// Sortierung is not unique. The first entrance definition uses 100 for both
					// alarm rows and 50 for both relay rows, so the value alone leaves the order
					// between those rows undefined.
					b.Property<int>("Sortierung")
						.HasColumnType("INTEGER");

					// The surrogate Id is the primary key, and the alternate key adds a second
					// unique rule. Both must hold for every insert.
					b.HasKey("Id");

					// The alternate key lets each PortaktionDefinition occur at most once per
					// entrance definition. Both columns become read-only in EF after insert. The
					// key leads with RefIdEingangDefinition, so only the second column gets a
					// separate index below.
					b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");

					// Index for the second alternate-key column, used by lookups and cascades from
					// TAB_PORTAKTIONDEFINITION.
					b.HasIndex("RefIdPortaktionDefinition");

					// TAB_EINGANGPORTAKTIONDEFINITION lists the actions each entrance definition
					// offers. Configured entrances bind these rows to devices in
					// TAB_EINGANGPORTAKTION, and action sets group them through the link table.
					b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

					// Each row's Id is referenced by the action-set link seeds, and each
					// RefIdPortaktionDefinition must be a seeded PortaktionDefinition Id. The row
					// order in this list carries no meaning; Sortierung does.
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
						},
						new
						{
							Id = new Guid("e0600000-0101-0000-6000-000000000000"),
							AutomappingAnzahl = 1,
							Comment = "Standardeingang Ausweis lesen",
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

			// Binds one entrance action definition of a configured entrance to a device and to a
			// module port action, with its own duration.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
				{
					// Surrogate key of a binding. No table refers to it.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Optional S_COMMENT text. Bindings are not seeded, so every row comes from
					// configuring an entrance.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Dauer has no range constraint in the database. The DauerMin and DauerMax of
					// the referenced module port action definition are not applied here.
					b.Property<int>("Dauer")
						.HasColumnType("INTEGER");

					// Written as the entity holds it on each save. The model adds no default or
					// trigger for it.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Required. A binding cannot be saved without a modifier, and no seed supplies
					// one.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// No index here includes MandantToken, so a mandant filter narrows only rows
					// already found by another criterion.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Must point at a TAB_EINGANG row. The required foreign key rejects an Id with
					// no such row.
					b.Property<Guid>("RefIdEingang")
						.HasColumnType("TEXT");

					// Chooses which of the definition's actions this binding carries out, for
					// example "Türrelais schalten" of the Standard entrance definition. That row's
					// MinAnzahl and MaxAnzahl state how many bindings it expects per entrance.
					b.Property<Guid>("RefIdEingangPortaktionDefinition")
						.HasColumnType("TEXT");

					// The configured device whose port performs the action. The model does not
					// check that this device and the entrance belong to the same profile.
					b.Property<Guid>("RefIdGeraet")
						.HasColumnType("TEXT");

					// The database checks only that each referenced row exists. It does not check
					// that the module port action belongs to the referenced device's definition.
					// It also does not check that the entrance action definition belongs to the
					// entrance's own definition.
					b.Property<Guid>("RefIdModulPortaktionDefinition")
						.HasColumnType("TEXT");

					// Keyed on the surrogate Id. The four references together form no key, so an
					// identical combination can be stored more than once.
					b.HasKey("Id");

					// The single-column indexes serve the foreign keys that no composite index
					// leads with, so cascades from entrance, device and module port action can
					// find rows.
					b.HasIndex("RefIdEingang");

					// Finds the bindings of one device. The cascade needs it when a device, or the
					// profile or definition above it, is deleted.
					b.HasIndex("RefIdGeraet");

					// Finds bindings by module port action, as the cascade from
					// TAB_MODULPORTAKTIONDEFINITION needs.
					b.HasIndex("RefIdModulPortaktionDefinition");

					// Both composite indexes lead with RefIdEingangPortaktionDefinition, so
					// lookups by that column alone use them. Neither index is unique, and nothing
					// in the model limits the number of bindings per entrance to MaxAnzahl.
					b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");

					// Pairs the entrance action definition with the device, for finding which
					// device carries a given action.
					b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");

					// TAB_EINGANGPORTAKTION has four parents and sits at the bottom of the cascade
					// tree. It loses rows whenever any parent, or any row above a parent, is
					// deleted.
					b.ToTable("TAB_EINGANGPORTAKTION");
				});

			// A configured device inside one profile, of one device definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
				{
					// Primary key of configured devices. TAB_EINGANGPORTAKTION.RefIdGeraet stores
					// these values.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Required text, unique together with the profile. StandardAdresse and
					// IstAdresseFest on the device definition are not applied to this column by
					// any constraint.
					b.Property<string>("Adresse")
						.IsRequired()
						.HasColumnType("TEXT");

					// Beschriftung and Montageort are optional and unconstrained.
					b.Property<string>("Beschriftung")
						.HasColumnType("TEXT");

					// Optional S_COMMENT text. Devices are not seeded, so the table starts empty.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Written as the entity holds it on each save. The model gives it no database
					// default.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// Required. Saving a device without a modifier fails with a NOT NULL
					// constraint error.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// Neither unique index includes MandantToken, so the address and name rules
					// apply per profile regardless of mandant.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Montageort may repeat freely within a profile, unlike Name and Adresse.
					b.Property<string>("Montageort")
						.HasColumnType("TEXT");

					// Required, and unique per profile through the second unique index. Bindings
					// refer to the device Id, so renaming a device keeps them.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Chooses the device definition. GeraeteTyp and the ports in
					// TAB_MODULPORTDEFINITION come from that definition, not from this row.
					b.Property<Guid>("RefIdGeraeteDefinition")
						.HasColumnType("TEXT");

					// Places the device in a profile. Both unique indexes use it as their second
					// column.
					b.Property<Guid>("RefIdProfilTuercontroller")
						.HasColumnType("TEXT");

					// Keyed on Id. Adresse and Name are indexed, not keyed, so either can change
					// on a saved row.
					b.HasKey("Id");

					// Neither composite unique index leads with a foreign key, so both foreign
					// keys get single-column indexes.
					b.HasIndex("RefIdGeraeteDefinition");

					// Serves listing a profile's devices and the cascade when a profile is
					// deleted.
					b.HasIndex("RefIdProfilTuercontroller");

					// Adresse is unique only within a profile. Two devices in one profile cannot
					// share an address; the same address in another profile is accepted. Adresse
					// is required, so NULL cannot bypass the index.
					b.HasIndex("Adresse", "RefIdProfilTuercontroller")
						.IsUnique();

					// Name is also unique per profile, independently of Adresse.
					b.HasIndex("Name", "RefIdProfilTuercontroller")
						.IsUnique();

					// TAB_GERAET has two parents, the device definition and the profile, and one
					// child, TAB_EINGANGPORTAKTION.
					b.ToTable("TAB_GERAET");
				});

			// Catalogue of device definitions. Each one points at one hardware definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
				{
					// Primary key stored by TAB_GERAET, TAB_MODULPORTDEFINITION and
					// TAB_EINGANGGERAETEDEFINITION.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// No seed row sets Comment, so all four seeded device definitions hold NULL in
					// S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// A plain INTEGER without a constraint. The seeds use 0, 1 and 2, with 2 on
					// two rows.
					b.Property<int>("GeraeteTyp")
						.HasColumnType("INTEGER");

					// A nullable bool stored as INTEGER. No seed row sets it, so seeded rows hold
					// NULL rather than false.
					b.Property<bool?>("IstAdresseFest")
						.HasColumnType("INTEGER");

					// All four seed rows share one LastChange literal.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker GeraeteDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique Name index leaves MandantToken out, so a device definition name
					// is unique across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required and unique across the table. "Wandleser" and "Wandleser mit
					// I/O-Box" are different strings, so both seeds fit the index.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Plain INTEGER without an index, 1 to 4 in the seeds. The order given by
					// Sortierung differs from Nr: the row with Nr 2 has Sortierung 1, and the row
					// with Nr 1 has 4.
					b.Property<int>("Nr")
						.HasColumnType("INTEGER");

					// Links each device definition to a hardware definition. The index below
					// serves this foreign key.
					b.Property<Guid>("RefIdHardwareDefinition")
						.HasColumnType("TEXT");

					// The seeds use 1 to 4 without ties; no constraint keeps it unique.
					b.Property<int>("Sortierung")
						.HasColumnType("INTEGER");

					// Optional, and unset in every seed row.
					b.Property<string>("StandardAdresse")
						.HasColumnType("TEXT");

					// Keyed on Id. The seeds state all four Ids because other seed tables quote
					// them.
					b.HasKey("Id");

					// Name is unique across the table. Nr has no index.
					b.HasIndex("Name")
						.IsUnique();

					// Serves the cascade from TAB_HARDWAREDEFINITION and lookups of the device
					// definitions of one hardware definition.
					b.HasIndex("RefIdHardwareDefinition");

					// TAB_GERAETEDEFINITION sits between the single hardware row and the three
					// tables that refer to device definitions.
					b.ToTable("TAB_GERAETEDEFINITION");

					// These Ids are referenced by the EingangGeraeteDefinition and
					// ModulPortDefinition seeds, so changing one means changing every referencing
					// row as well.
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

			// Catalogue of hardware definitions. Its Name is unique.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b =>
				{
					// Primary key stored by TAB_GERAETEDEFINITION.RefIdHardwareDefinition.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Unlike most definition seeds, the single hardware row fills S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Same form as BL_Type: "Namespace.TypeName, AssemblyName". It is required,
					// and the single seed row names one adapter type.
					b.Property<string>("HAL_Type")
						.IsRequired()
						.HasColumnType("TEXT");

					// The seed row's LastChange is a fixed literal. Editing it only makes the next
					// migration update that row.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// The seed row carries the marker HardwareDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique Name index leaves MandantToken out, so a hardware name is unique
					// across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required and unique through the index below. The seed uses RS485.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Keyed on the Guid Id alone, which the device definitions store.
					b.HasKey("Id");

					// Rejects a second row with the same Name. With SQLite's default binary
					// collation, a name that differs only in letter case is accepted.
					b.HasIndex("Name")
						.IsUnique();

					// TAB_HARDWAREDEFINITION has no foreign keys and is the top of the device-side
					// cascade chain.
					b.ToTable("TAB_HARDWAREDEFINITION");

					// The single seed row. All seeded device definitions depend on its Id.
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

			// Ports defined for a device definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
				{
					// Primary key stored by
					// TAB_MODULPORTAKTIONDEFINITION.RefIdModulPortDefinition.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Each seed row fills S_COMMENT with text naming the port and its device. This
					// column is separate from PortBeschreibung.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// All port seed rows share one LastChange literal.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker ModulPortDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// Not indexed. The ports are catalogue rows seeded without a mandant.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// PortBeschreibung is optional display text.
					b.Property<string>("PortBeschreibung")
						.HasColumnType("TEXT");

					// PortNr is not unique. Numbers recur per device definition, for example 25 on
					// three device definitions and 0 on three. There is no index on device
					// definition plus PortNr, so a duplicate within one definition is not
					// rejected.
					b.Property<int>("PortNr")
						.HasColumnType("INTEGER");

					// The owning device definition. The seeds give nine ports each to "Wandleser
					// mit I/O-Box" and "I/O-Box RS-485", and five each to "Wandleser" and the
					// Schließzylinder definition.
					b.Property<Guid>("RefIdGeraeteDefinition")
						.HasColumnType("TEXT");

					// Keyed on Id only. The port number is not part of the port's identity.
					b.HasKey("Id");

					// Serves loading all ports of a device definition and the cascade from
					// TAB_GERAETEDEFINITION.
					b.HasIndex("RefIdGeraeteDefinition");

					// TAB_MODULPORTDEFINITION links device definitions to the per-port action rows
					// in TAB_MODULPORTAKTIONDEFINITION.
					b.ToTable("TAB_MODULPORTDEFINITION");

					// These Ids are referenced by the ModulPortaktionDefinition seeds, and each
					// RefIdGeraeteDefinition must be a seeded device definition Id.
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

			// States which port action a given module port can perform, with duration limits and
			// two integer type fields.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
				{
					// Primary key stored by TAB_EINGANGPORTAKTION.RefIdModulPortaktionDefinition.
					// Deleting a seed row here also removes every binding that chose it.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Each seed row fills S_COMMENT with a readable port and action label. It is
					// free text and is not checked against the referenced rows.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Where the seeds give non-zero limits, DauerMin ≤ DauerStandard ≤ DauerMax
					// holds, for example 1 ≤ 5 ≤ 255 for relay rows, 1 ≤ 3 ≤ 6 for denied
					// signalling and 0 ≤ 8 ≤ 50 for "Funkverbindung schließen". Many rows store
					// 0/0/0. No constraint here checks the order, and TAB_EINGANGPORTAKTION.Dauer
					// is not checked against these limits either.
					b.Property<int>("DauerMax")
						.HasColumnType("INTEGER");

					// Lower duration bound. It is 1 on most rows with a usable range, 0 on the
					// all-zero rows, and 0 also on the Funkverbindung row, whose range runs 0 to
					// 50.
					b.Property<int>("DauerMin")
						.HasColumnType("INTEGER");

					// Default duration within the range. The RS485 box port 11 "Türrelais
					// schalten" row has 5 within 1 to 255, and the horn rows signalling access
					// granted have 1 within 1 to 6.
					b.Property<int>("DauerStandard")
						.HasColumnType("INTEGER");

					// A plain INTEGER without a constraint. The seeds use 0, 1, 3 and 4.
					b.Property<int>("DauerTyp")
						.HasColumnType("INTEGER");

					// All seed rows here share one LastChange literal, including the
					// transponder-write rows.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker ModulPortaktionDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is outside the alternate key, so a port carries each action at
					// most once across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// A plain INTEGER without a constraint. The seeds use 0 and 1.
					b.Property<int>("ModulAktionTyp")
						.HasColumnType("INTEGER");

					// First alternate-key column. Port 12 of the RS485 box carries seven actions
					// in the seeds, each as a separate row.
					b.Property<Guid>("RefIdModulPortDefinition")
						.HasColumnType("TEXT");

					// The action this port can perform. One action appears on many ports, for
					// example "Fahrstuhlrelais ein (Zeitdauer)" on all four RS485 relay ports 11
					// to 14.
					b.Property<Guid>("RefIdPortaktionDefinition")
						.HasColumnType("TEXT");

					// Keyed on Id, with the alternate key as a second unique rule.
					b.HasKey("Id");

					// The alternate key allows one row per action per module port, for example a
					// single "Türrelais schalten" on port 11 of each box. Changing either column
					// of a saved row is rejected by EF, so the row must be deleted and added
					// again. The key's index leads with RefIdModulPortDefinition, which is why
					// only RefIdPortaktionDefinition gets its own index.
					b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");

					// Index for the second alternate-key column, used for lookups and cascades
					// from TAB_PORTAKTIONDEFINITION.
					b.HasIndex("RefIdPortaktionDefinition");

					// TAB_MODULPORTAKTIONDEFINITION is where device ports meet the port-action
					// catalogue. Each binding in TAB_EINGANGPORTAKTION picks one of its rows.
					b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

					// Each row needs a seeded module port Id and a seeded PortaktionDefinition Id,
					// and the pair must not repeat within this list.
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
							DauerStandard = 3,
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
							DauerStandard = 3,
							DauerTyp = 3,
							LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified),
							LastModifier = "ModulPortaktionDefinitionSeedData",
							ModulAktionTyp = 1,
							RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"),
							RefIdPortaktionDefinition = new Guid("ffffffff-0208-0000-5000-000000000000")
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

			// Catalogue of entrance parameters with a value range, a standard value and an
			// activation default.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b =>
				{
					// Primary key stored by TAB_EINGANGPARAMETERDEFINITION and
					// TAB_EINGANGPARAMETER.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// No seed row sets Comment, so the four seeded parameters hold NULL in
					// S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// IsActivable and IsActiveStandard are booleans stored as INTEGER.
					b.Property<bool>("IsActivable")
						.HasColumnType("INTEGER");

					// All four seeds are activable, but only Nr 1 is active by default.
					b.Property<bool>("IsActiveStandard")
						.HasColumnType("INTEGER");

					// All four seed rows share one LastChange literal.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker ParameterDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// Neither unique index includes MandantToken, so Name and Nr are each unique
					// across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required and unique. The fourth seed is named Programmierstation, the same
					// text as an entrance definition name, which is allowed because each unique
					// index covers one table.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// A non-nullable int, unique through its own index. The seeds use 1 to 4.
					b.Property<int>("Nr")
						.HasColumnType("INTEGER");

					// The seeds keep ValueMin ≤ ValueStandard ≤ ValueMax: 0 ≤ 0 ≤ 600, 1 ≤ 30 ≤
					// 600 and 1 ≤ 60 ≤ 3600. Nr 4 stores all zeros with ValueTyp 0. No constraint
					// enforces the order.
					b.Property<int>("ValueMax")
						.HasColumnType("INTEGER");

					// Lower bound of the value range. Nr 1 allows 0, Nr 2 and Nr 3 start at 1.
					b.Property<int>("ValueMin")
						.HasColumnType("INTEGER");

					// Default value. Nr 2 uses 30 within 1 to 600, and Nr 3 uses 60 within 1 to
					// 3600.
					b.Property<int>("ValueStandard")
						.HasColumnType("INTEGER");

					// Plain INTEGER with no constraint. It is 1 for Nr 1 to 3 and 0 for Nr 4.
					b.Property<int>("ValueTyp")
						.HasColumnType("INTEGER");

					// Keyed on Id, the value the offer and value tables store.
					b.HasKey("Id");

					// Name and Nr are each unique across the table.
					b.HasIndex("Name")
						.IsUnique();

					// Makes Nr unique as well as Name, so an added parameter needs both a new name
					// and a new number.
					b.HasIndex("Nr")
						.IsUnique();

					// TAB_PARAMETERDEFINITION has no foreign keys and is a root of the catalogue
					// side.
					b.ToTable("TAB_PARAMETERDEFINITION");

					// These Ids are referenced by the EingangParameterDefinition seeds. Deleting
					// one cascades to every configured value of that parameter.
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

			// Catalogue of port actions. Nr is unique; Name is required but not unique.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b =>
				{
					// Primary key stored by TAB_EINGANGPORTAKTIONDEFINITION and
					// TAB_MODULPORTAKTIONDEFINITION.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// No seed row sets Comment. These rows carry only Name and Nr.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// All seed rows share one LastChange literal.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker PortaktionDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique Nr index leaves MandantToken out, so Nr is unique across all
					// mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Required. The seeds use distinct names, but the model would also accept a
					// repeated one.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Unique through the index below, with seed values from 0 to 306. Some
					// numbers, such as 0, 2, 7 and 110, are used by no seeded module port action
					// or entrance action definition.
					b.Property<int>("Nr")
						.HasColumnType("INTEGER");

					// Keyed on Id, the value the entrance side and the device side both store.
					b.HasKey("Id");

					// A unique Nr with gaps: 12, 15 and others are not used.
					b.HasIndex("Nr")
						.IsUnique();

					// TAB_PORTAKTIONDEFINITION has no foreign keys. It is the shared catalogue
					// that both the entrance side and the device side point at.
					b.ToTable("TAB_PORTAKTIONDEFINITION");

					// These Ids are referenced by value from the EingangPortaktionDefinition and
					// ModulPortaktionDefinition seeds. Removing a row here cascades through both
					// tables into TAB_EINGANGPORTAKTION, and so into user configuration. The order
					// of rows in this list carries no meaning: Nr 205 and 208 follow Nr 306.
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
						});
				});

			// Link rows between an action set and the entrance action definitions it triggers.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
				{
					// Surrogate key of a set link. No table refers to it.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Each seed row fills S_COMMENT with a label such as "Dauerfrei Relais ein
					// (Zeit)".
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// The three Programmierstation links carry the later seed LastChange value,
					// and the rest share the older one.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker PortaktionsetPortaktionDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is outside the alternate key, so set membership is the same for
					// all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// First alternate-key column, whose unique index also serves the cascade from
					// TAB_EINGANGPORTAKTIONDEFINITION. Seeded reading and monitoring actions such
					// as "Ausweis lesen" or "Sabotageport Wandleser überwachen" belong to no set.
					b.Property<Guid>("RefIdEingangPortaktionDefinition")
						.HasColumnType("TEXT");

					// The set the action belongs to. Set Nr 1 of the Fahrstuhl definition holds
					// "Fahrstuhlrelais ein (Zeitdauer)" and "Zutritt frei signalisieren (Zeit)".
					b.Property<Guid>("RefIdPortaktionsetDefinition")
						.HasColumnType("TEXT");

					// Keyed on the surrogate Id, with the alternate key as a second unique rule.
					b.HasKey("Id");

					// The alternate key lets each entrance action definition appear at most once
					// in a given set. The same action can still belong to several sets. Both
					// columns are read-only in EF after insert.
					b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");

					// The alternate key leads with RefIdEingangPortaktionDefinition, so
					// RefIdPortaktionsetDefinition gets its own index.
					b.HasIndex("RefIdPortaktionsetDefinition");

					// TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION is a pure link table
					// between two catalogue tables of the entrance side.
					b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

					// A set may hold several actions. For example, set Nr 1 of the first entrance
					// definition holds the three rows "Türrelais schalten", "Zutritt frei
					// signalisieren (Zeit)" and "(Seq)". One action may sit in several sets: the
					// "Alarm (Zeit)" row of the third definition belongs to sets 3 and 4. The
					// database does not check that a set and its action belong to the same
					// entrance definition.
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
							Id = new Guid("e0600000-0017-0003-8000-000000000000"),
							Comment = "Alarm (Seq) signalisieren",
							LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
							LastModifier = "PortaktionsetPortaktionDefinitionSeedData",
							RefIdEingangPortaktionDefinition = new Guid("e0600000-0017-0000-6000-000000000000"),
							RefIdPortaktionsetDefinition = new Guid("e0600000-ffff-0003-7000-000000000000")
						});
				});

			// Named action sets, each belonging to one entrance definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
				{
					// Primary key quoted by the set link seeds.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// No seed row sets Comment, so all seeded sets hold NULL in S_COMMENT.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// The three Programmierstation sets carry the later seed LastChange value.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// All seed rows carry the marker PortaktionsetDefinitionSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// MandantToken is outside the alternate key, so a set number is taken per
					// entrance definition for all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Name is required but not unique. "Zutritt frei ein" occurs for several
					// entrance definitions.
					b.Property<string>("Name")
						.IsRequired()
						.HasColumnType("TEXT");

					// Part of the alternate key. The seeds use 1 to 9 with gaps per definition;
					// EMA aktiv, for example, has only 2, 5 and 7.
					b.Property<int>("Nr")
						.HasColumnType("INTEGER");

					// The owning entrance definition, which is the second alternate-key column.
					b.Property<Guid>("RefIdEingangDefinition")
						.HasColumnType("TEXT");

					// Keyed on the surrogate Id, which the link rows store.
					b.HasKey("Id");

					// Nr is unique only within one entrance definition. Nr 1 occurs for the
					// entrance definitions with Nr 1, 2, 3 and 5, and each such row is a different
					// set. Because the key leads with Nr, RefIdEingangDefinition still needs the
					// separate index that follows.
					b.HasAlternateKey("Nr", "RefIdEingangDefinition");

					// Serves listing one entrance definition's sets and the cascade from
					// TAB_EINGANGDEFINITION.
					b.HasIndex("RefIdEingangDefinition");

					// TAB_PORTAKTIONSETDEFINITION holds the named sets, and the link table fills
					// each set with actions.
					b.ToTable("TAB_PORTAKTIONSETDEFINITION");

					// These Ids are referenced by the link seeds. The third entrance definition's
					// sets are listed with Nr 4 after Nr 7, and the list order carries no meaning.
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
							Id = new Guid("e0600000-ffff-0003-7000-000000000000"),
							LastChange = new DateTime(2021, 2, 4, 0, 0, 0, 0, DateTimeKind.Unspecified),
							LastModifier = "PortaktionsetDefinitionSeedData",
							Name = "Alarm signalisieren ein",
							Nr = 3,
							RefIdEingangDefinition = new Guid("e0600000-0000-0000-4000-000000000000")
						});
				});

			// Profiles that group configured entrances and devices.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b =>
				{
					// Primary key stored by TAB_EINGANG and TAB_GERAET.
					b.Property<Guid>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("TEXT")
						.HasColumnName("ID");

					// Required and unique through the index below. The seed uses Standard.
					b.Property<string>("Bezeichnung")
						.IsRequired()
						.HasColumnType("TEXT");

					// Optional S_COMMENT text. The seeded profile leaves it NULL.
					b.Property<string>("Comment")
						.HasColumnType("TEXT")
						.HasColumnName("S_COMMENT");

					// Nothing in the model limits IsStandard = true to a single row. The seeded
					// profile sets it.
					b.Property<bool>("IsStandard")
						.HasColumnType("INTEGER");

					// The seeded profile's LastChange is a fixed literal. Editing it makes the
					// next migration update that row.
					b.Property<DateTime>("LastChange")
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTCHANGE");

					// The seed row carries the marker ProfilTuercontrollerSeedData.
					b.Property<string>("LastModifier")
						.IsRequired()
						.HasColumnType("TEXT")
						.HasColumnName("S_LASTMODIFIER");

					// The unique Bezeichnung index leaves MandantToken out, so a profile name is
					// unique across all mandants.
					b.Property<string>("MandantToken")
						.HasColumnType("TEXT")
						.HasColumnName("S_MANDANTTOKEN");

					// Keyed on the Guid Id, which entrances and devices store.
					b.HasKey("Id");

					// Bezeichnung is unique across the table.
					b.HasIndex("Bezeichnung")
						.IsUnique();

					// TAB_PROFIL_TUERCONTROLLER has no foreign keys. It is the root of the
					// configuration side, as the definition tables are roots of the catalogue
					// side.
					b.ToTable("TAB_PROFIL_TUERCONTROLLER");

					// The only seeded profile. Deleting it cascades to every entrance and device
					// of that profile, and from there to their parameters, port-action bindings
					// and person links.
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

			// Calling Entity again with the same name adds to the entity type declared above, so
			// this block only adds relationships. Every foreign key below is required and
			// cascades. A delete at a definition, profile or person row therefore reaches every
			// row that depends on it, either directly or through other tables.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel", b =>
				{
					// The navigation names "GalsalixPerson" and "Eingaenge" are strings and must match
					// the CLR property names. The person side owns the Eingaenge collection.
					// Deleting a person removes its link rows.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel", "GalsalixPerson")
						.WithMany("Eingaenge")
						.HasForeignKey("GALSALIXPersonId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// WithMany() without a name means the entrance has no collection back to its
					// person links. Deleting an entrance removes those links, also when the
					// entrance itself goes because its profile or definition was deleted.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "Eingang")
						.WithMany()
						.HasForeignKey("EingangId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// The navigation names are strings, so the link type needs properties named
			// DBEingangDefinitionModel and DBGeraeteDefinitionModel. WithMany() without a name
			// means neither definition has a collection of these links.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b =>
				{
					// Deleting either definition removes the link rows that name it.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Once a device definition is deleted, no entrance definition lists it any
					// more.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdGeraeteDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Both relationships are declared on the entrance. Neither the definition nor the
			// profile has a navigation collection back to its entrances.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b =>
				{
					// Deleting an entrance definition removes every entrance of that definition
					// together with its parameters, bindings and person links.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a profile removes its entrances, and with them their parameters,
					// bindings and person links.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
						.WithMany()
						.HasForeignKey("RefIdProfilTuercontroller")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Offer rows depend only on two catalogue tables. They have no configuration-side
			// parent, so deleting a profile leaves them untouched.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b =>
				{
					// Deleting an entrance definition or a parameter definition removes the
					// matching offer rows.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// TAB_EINGANGPARAMETER also refers to the parameter definition, so a single
					// parameter delete removes both its offers and its stored values.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdParameterDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// A parameter value has two required parents, one on the configuration side and one on
			// the catalogue side.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b =>
				{
					// Deleting an entrance removes its parameter values.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
						.WithMany()
						.HasForeignKey("RefIdEingang")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a parameter definition removes the configured values of that
					// parameter for every entrance.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdParameterDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Entrance action definitions depend only on catalogue rows. Configured entrances
			// reach them through TAB_EINGANGPORTAKTION, not the other way round.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b =>
				{
					// Deleting an entrance definition or a port action definition removes the
					// matching entrance action definitions, and through them the bindings and set
					// links.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a port action therefore reaches TAB_EINGANGPORTAKTION by two paths:
					// through this table and through TAB_MODULPORTAKTIONDEFINITION.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdPortaktionDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// All four relationships of a binding are declared here. Each navigation name is a
			// string that must match a property of the binding type.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b =>
				{
					// TAB_EINGANGPORTAKTION is reached by four cascade paths: entrance, entrance
					// action definition, device and module port action. Removing any one parent
					// removes the binding. Deleting a profile reaches the same row both through
					// its entrance and through its device, and SQLite accepts these overlapping
					// cascade paths.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel")
						.WithMany()
						.HasForeignKey("RefIdEingang")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting an entrance action definition removes its bindings in every profile
					// at once.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangPortaktionDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a device removes every binding that uses it.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel")
						.WithMany()
						.HasForeignKey("RefIdGeraet")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a module port action definition removes every binding that uses it,
					// even while the device still exists.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdModulPortaktionDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Device relationships are declared on the device. Neither parent has a collection of
			// devices.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b =>
				{
					// Deleting a device definition removes every device of that definition, its
					// ports and its entrance-device links.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdGeraeteDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a profile removes its devices as well, which gives a second path to
					// the same bindings.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel")
						.WithMany()
						.HasForeignKey("RefIdProfilTuercontroller")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Declares the only foreign key of a device definition.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b =>
				{
					// Every seeded device definition points at the single seeded hardware row.
					// Deleting that row cascades to all device definitions, their ports and port
					// actions, every device, every entrance binding and every entrance-device
					// link.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdHardwareDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Ports depend on a device definition, not on configured devices, so adding a device
			// creates no port rows.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b =>
				{
					// Deleting a device definition removes its ports, and through them their
					// module port actions and bindings.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdGeraeteDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Module port actions have two catalogue parents, the port and the port action.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b =>
				{
					// Deleting a module port removes its port action rows and the bindings that
					// use them.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdModulPortDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// Deleting a port action definition removes every module port action that uses
					// it.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdPortaktionDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// Both sides of a set link belong to entrance definitions, so deleting one entrance
			// definition reaches these links by two paths: through its action definitions and
			// through its sets.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b =>
				{
					// Deleting either side removes the set link. The set itself and the entrance
					// action definition stay.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdEingangPortaktionDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// The navigation name DBPortaktionsetDefinitionModel is a string and must
					// match a property of the link type.
					b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel")
						.WithMany()
						.HasForeignKey("RefIdPortaktionsetDefinition")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			// The only foreign key of an action set points to the entrance definition that owns
			// it.
			modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b =>
				{
					// Deleting an entrance definition removes its action sets and their links.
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
