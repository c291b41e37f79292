/*
 * Adds an integer Sortierung column to TAB_GERAETEDEFINITION and fills it for the four seeded
 * device definitions, as an Entity Framework Core migration bound to
 * TuercontrollerConfigurationDBContext. Up adds the column as NOT NULL with default 0, so every
 * row present at that moment gets 0, and then one UpdateData per seeded key sets the values 1 to
 * 4. Down drops the column, and those values are lost with it. BuildTargetModel restates the whole
 * configuration schema as it stands after Up: every entity's columns, keys, indexes, seed rows and
 * cascade relationships. The four Sortierung values seeded there must equal the ones Up writes,
 * since both describe the same rows.
 */
using System;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations {

    /// <summary>
    /// DbContext ties this migration to TuercontrollerConfigurationDBContext, so only that
    /// context's migrator picks it up. The Migration attribute supplies the id that EF Core uses to
    /// order migrations and writes into its history table once Up has run. If the id changes after
    /// the migration has been applied, EF Core treats it as pending and runs Up again. That second
    /// run tries to add a column that already exists.
    /// </summary>
    [DbContext(typeof(TuercontrollerConfigurationDBContext))]
    [Migration("20200219141337_AddGeraeteSortierung")]
    public class AddGeraeteSortierung : Migration {

        /// <summary>
        /// The order of steps matters: AddColumn must run before any UpdateData can write to the
        /// new column. Because of the default 0, every row whose key is not one of the four below
        /// keeps Sortierung 0. In an ascending sort on this column such rows come before all seeded
        /// definitions, which hold 1 to 4. The first UpdateData, just below the existing comment,
        /// sets the row seeded as I/O-Box RS-485 to 2.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder) {
            // Add new field
            migrationBuilder.AddColumn<int>(name: "Sortierung",
                                            table: "TAB_GERAETEDEFINITION",
                                            nullable: false,
                                            defaultValue: 0);

            // Update default and existing seed data
            migrationBuilder.UpdateData(table: "TAB_GERAETEDEFINITION",
                                        keyColumn: "ID",
                                        keyValue: new Guid("d0200fff-ffff-0000-1000-000000000000"),
                                        column: "Sortierung",
                                        value: 2);
            // Sets the row seeded as Wandleser to 1, so it comes first when ordered by Sortierung,
            // although its Nr is 2. Each UpdateData matches a single row by its ID column. If that
            // row no longer exists, the UPDATE matches no row and nothing else is changed.
            migrationBuilder.UpdateData(table: "TAB_GERAETEDEFINITION",
                                        keyColumn: "ID",
                                        keyValue: new Guid("da000fff-ffff-0000-1000-000000000000"),
                                        column: "Sortierung",
                                        value: 1);
            // Sets Wandleser mit I/O-Box to 4, the last place, although its Nr is 1. With all four
            // updates applied, ordering by Sortierung gives Wandleser (1), I/O-Box RS-485 (2),
            // Schließzylinder, Türdrücker oder Beschlag (3), Wandleser mit I/O-Box (4). Ordering
            // by Nr gives Wandleser mit I/O-Box, Wandleser, I/O-Box RS-485, Schließzylinder.
            migrationBuilder.UpdateData(table: "TAB_GERAETEDEFINITION",
                                        keyColumn: "ID",
                                        keyValue: new Guid("da100fff-ffff-0000-1000-000000000000"),
                                        column: "Sortierung",
                                        value: 4);
            // Sets Schließzylinder, Türdrücker oder Beschlag to 3. These four keys and values
            // mirror the Sortierung values in the device-definition HasData inside
            // BuildTargetModel. If one side is changed without the other, the recorded target
            // model and the data written to the database disagree.
            migrationBuilder.UpdateData(table: "TAB_GERAETEDEFINITION",
                                        keyColumn: "ID",
                                        keyValue: new Guid("de100fff-ffff-0000-1000-000000000000"),
                                        column: "Sortierung",
                                        value: 3);
        }

        /// <summary>
        /// Reverses Up by dropping the whole column. This discards every Sortierung value,
        /// including any the application wrote after Up ran. If Up runs again afterwards, only the
        /// four seeded rows get their values back; every other row comes back as 0.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder) {
            // Remove extra field
            migrationBuilder.DropColumn(name: "Sortierung",
                                        table: "TAB_GERAETEDEFINITION");
        }

        /// <summary>
        /// Describes the complete model after this migration. The first pass gives each entity's
        /// properties with their column names and types, its keys and indexes, and its seed rows. A
        /// second pass adds the relationships between entities. Entities are named by full
        /// type-name strings rather than by CLR types, so this method has no compile-time
        /// dependency on the model classes. EF Core hands this target model to its SQL generator
        /// when applying Up, for instance to know the column types behind Up's UpdateData calls.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder) {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.1");

            // Entrance definitions: one row per kind of entrance, namely Standard, Elektronischer
            // Schließzylinder, EMA passiv, EMA aktiv and Fahrstuhl. Five other tables reference
            // this one through a RefIdEingangDefinition column: the device links, the parameter
            // links, the entrance port action definitions, the port action sets and the configured
            // entrances in TAB_EINGANG.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", b => {
                // Id maps to column ID, as in every entity of this model. ValueGeneratedOnAdd lets
                // EF Core create a new Guid on insert when the application does not set one. Seed
                // rows still carry fixed Ids, because HasData needs explicit key values and other
                // seed rows point at these Ids.
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                // BL_Type is required. Every seeded value has the form of an assembly-qualified
                // .NET type name: the full type name, a comma, then the assembly name, which is
                // the format Type.GetType accepts. Each of the five entrance kinds names a
                // different type.
                b.Property<string>("BL_Type").IsRequired().HasColumnType("TEXT");
                // Comment, LastChange, LastModifier and MandantToken appear on every entity in
                // this model and map to S_-prefixed columns. Properties without HasColumnName keep
                // their property name as the column name, such as BL_Type, Name and Nr here.
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // Every DateTime in this model is stored in a TEXT column. The seed rows build
                // LastChange with DateTimeKind.Unspecified, so no time zone is stored with the
                // value.
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                // LastModifier is required in every table, so any insert must set it. Each seed
                // block uses its own marker string, such as EingangDefinitionSeedData, which shows
                // where a seeded row came from.
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                // MandantToken is optional. No seed row in this model sets it, so every seeded row
                // holds NULL in S_MANDANTTOKEN.
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                // Nr is an int with no index on this table, so the schema does not stop two
                // entrance definitions from sharing a number. The seed rows use 1 to 5. By
                // contrast, TAB_PARAMETERDEFINITION and TAB_PORTAKTIONDEFINITION put a unique
                // index on Nr.
                b.Property<int>("Nr").HasColumnType("INTEGER");

                // Every entity in this model uses its Guid Id as its primary key. All cross-table
                // references are Guid columns named RefId….
                b.HasKey("Id");
                // Name must be unique across the whole table. Saving a second entrance definition
                // called Standard makes the insert fail at the unique index.
                b.HasIndex("Name").IsUnique();
                b.ToTable("TAB_EINGANGDEFINITION");

                // Five seed rows. The other definition tables' seed rows use these Ids in their
                // RefIdEingangDefinition columns. If an Id here changed, those rows would point at
                // no row, and their required foreign keys would no longer hold. No seed row sets
                // Comment.
                b.HasData(
                    new { Id = new Guid("e0100000-0000-0000-4000-000000000000"), BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter, LORVENIA.Tuercontroller.EingangAdapters", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangDefinitionSeedData", Name = "Standard", Nr = 1 },
                    new { Id = new Guid("e0200000-0000-0000-4000-000000000000"), BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_ElektrSchliesszyl, LORVENIA.Tuercontroller.EingangAdapters", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangDefinitionSeedData", Name = "Elektronischer Schließzylinder", Nr = 2 },
                    new { Id = new Guid("e0300000-0000-0000-4000-000000000000"), BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMApassiv, LORVENIA.Tuercontroller.EingangAdapters", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangDefinitionSeedData", Name = "EMA passiv", Nr = 3 },
                    new { Id = new Guid("e0400000-0000-0000-4000-000000000000"), BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMAaktiv, LORVENIA.Tuercontroller.EingangAdapters", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangDefinitionSeedData", Name = "EMA aktiv", Nr = 4 },
                    new { Id = new Guid("e0500000-0000-0000-4000-000000000000"), BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Fahrstuhl, LORVENIA.Tuercontroller.EingangAdapters", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangDefinitionSeedData", Name = "Fahrstuhl", Nr = 5 });
            });

            // Link table between entrance definitions and device definitions. Each row pairs one
            // EingangDefinition with one GeraeteDefinition, and its Comment repeats the device
            // definition's name. Neither reference is unique and there is no alternate key, so the
            // schema accepts the same pair twice.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                // Both references are non-nullable Guids. The relationship blocks at the end of
                // BuildTargetModel make them required foreign keys with cascade delete. Deleting
                // either the entrance definition or the device definition therefore removes the
                // link rows that name it.
                b.Property<Guid>("RefIdEingangDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdGeraeteDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // Each foreign-key column gets its own plain, non-unique index, so rows can be
                // looked up from either side without a full table scan.
                b.HasIndex("RefIdEingangDefinition");
                b.HasIndex("RefIdGeraeteDefinition");
                b.ToTable("TAB_EINGANGGERAETEDEFINITION");

                // Eleven links in total. Standard and EMA passiv are each linked to Wandleser mit
                // I/O-Box, Wandleser and I/O-Box RS-485. Elektronischer Schließzylinder is linked
                // only to Schließzylinder, Türdrücker oder Beschlag. EMA aktiv and Fahrstuhl are
                // each linked to Wandleser and I/O-Box RS-485. Every RefIdGeraeteDefinition value
                // equals the Id of one of the four device definitions seeded further down.
                b.HasData(
                    new { Id = new Guid("e0100000-eedd-da10-0000-000000000001"), Comment = "Wandleser mit I/O-Box", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0100000-eedd-da00-0000-000000000002"), Comment = "Wandleser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0100000-eedd-d020-0000-000000000003"), Comment = "I/O-Box RS-485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0200000-eedd-de10-0000-000000000004"), Comment = "Schließzylinder, Türdrücker oder Beschlag", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0300000-eedd-da10-0000-000000000004"), Comment = "Wandleser mit I/O-Box", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0300000-eedd-da00-0000-000000000004"), Comment = "Wandleser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0300000-eedd-d020-0000-000000000004"), Comment = "I/O-Box RS-485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0400000-eedd-da00-0000-000000000004"), Comment = "Wandleser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0400000-eedd-d020-0000-000000000004"), Comment = "I/O-Box RS-485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0500000-eedd-da00-0000-000000000004"), Comment = "Wandleser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("e0500000-eedd-d020-0000-000000000004"), Comment = "I/O-Box RS-485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangGeraeteDefinitionSeedData", RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") });
            });

            // Configured entrances: each row is an instance of one entrance definition inside one
            // profile from TAB_PROFIL_TUERCONTROLLER. It carries free-text Name, Bezeichnung and
            // Symbol. No rows are seeded.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Bezeichnung").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                // Name is required, while Bezeichnung and Symbol may be NULL.
                // RefTokenGlobalEingang is an optional string with no index and no relationship in
                // this model.
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                // Both references are required Guids. The relationship block near the end makes
                // them cascade, so deleting the entrance definition or the profile deletes the
                // entrance.
                b.Property<Guid>("RefIdEingangDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdProfilTuercontroller").HasColumnType("TEXT");
                b.Property<string>("RefTokenGlobalEingang").HasColumnType("TEXT");
                b.Property<string>("Symbol").HasColumnType("TEXT");

                b.HasKey("Id");
                // Index for the profile foreign key. The composite indexes below cannot serve it,
                // because RefIdProfilTuercontroller is never their first column.
                b.HasIndex("RefIdProfilTuercontroller");
                // Entrance names are unique per profile only. Two profiles may each have an
                // entrance with the same name, but one profile cannot hold two. A rename that
                // collides within the same profile fails at this index.
                b.HasIndex("Name", "RefIdProfilTuercontroller").IsUnique();
                // Composite index led by the entrance-definition foreign key. It serves that
                // foreign key and lookups for the entrances of one kind within one profile. It is
                // not unique, so one profile can hold several entrances of the same kind.
                b.HasIndex("RefIdEingangDefinition", "RefIdProfilTuercontroller");
                b.ToTable("TAB_EINGANG");
            });

            // Link table that names which parameter definitions belong to which entrance
            // definition. Unlike the device links above, each pair may appear only once.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<Guid>("RefIdEingangDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdParameterDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // The alternate key puts a unique constraint on the pair and also makes the pair a
                // key that foreign keys could target. RefIdEingangDefinition is its first column,
                // so that foreign key needs no index of its own. Only RefIdParameterDefinition
                // gets one, on the next line.
                b.HasAlternateKey("RefIdEingangDefinition", "RefIdParameterDefinition");
                b.HasIndex("RefIdParameterDefinition");
                b.ToTable("TAB_EINGANGPARAMETERDEFINITION");

                // Five links. Standard is linked to all three seeded parameter definitions, Nr 1,
                // 2 and 3. Elektronischer Schließzylinder and EMA passiv are linked only to Nr 3,
                // Zutrittswiederholverzögerung. EMA aktiv and Fahrstuhl have no parameter links.
                // Each RefIdParameterDefinition equals the Id of a row seeded in
                // TAB_PARAMETERDEFINITION.
                b.HasData(
                    new { Id = new Guid("e0100000-0000-0000-bbbb-000000000001"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangParameterDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = new Guid("00000000-0001-0000-bbbb-000000000000") },
                    new { Id = new Guid("e0100000-0000-0000-bbbb-000000000002"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangParameterDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = new Guid("00000000-0002-0000-bbbb-000000000000") },
                    new { Id = new Guid("e0100000-0000-0000-bbbb-000000000003"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangParameterDefinitionSeedData", RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000") },
                    new { Id = new Guid("e0200000-0000-0000-bbbb-000000000003"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangParameterDefinitionSeedData", RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000") },
                    new { Id = new Guid("e0300000-0000-0000-bbbb-000000000003"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangParameterDefinitionSeedData", RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdParameterDefinition = new Guid("00000000-0003-0000-bbbb-000000000000") });
            });

            // Per-entrance parameter values: for one configured entrance and one parameter
            // definition, a flag saying whether the parameter is active and an integer value. No
            // rows are seeded.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // IsActive is a bool stored as INTEGER, which gives 0 or 1 in the database. The
                // schema does not tie it to the definition's IsActivable flag.
                b.Property<bool>("IsActive").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<Guid>("RefIdEingang").HasColumnType("TEXT");
                b.Property<Guid>("RefIdParameterDefinition").HasColumnType("TEXT");
                // Value is a plain int. The schema does not bound it by the referenced
                // definition's ValueMin and ValueMax. For Nr 3, for example, the definition gives
                // 1 to 3600, yet any int can be stored here.
                b.Property<int>("Value").HasColumnType("INTEGER");

                b.HasKey("Id");
                b.HasIndex("RefIdParameterDefinition");
                // Each entrance holds at most one value per parameter definition, so saving a
                // second row for the same pair fails. RefIdEingang is the first column of this
                // unique index, so the index also serves that foreign key.
                // RefIdParameterDefinition has its own index just above.
                b.HasIndex("RefIdEingang", "RefIdParameterDefinition").IsUnique();
                b.ToTable("TAB_EINGANGPARAMETER");
            });

            // Port action definitions per entrance definition: which port actions an entrance kind
            // has. Each row stores the counts AutomappingAnzahl, MinAnzahl and MaxAnzahl and a
            // Sortierung value. No unique index covers Sortierung, so it may repeat.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                // AutomappingAnzahl is a count; the seed rows use 0, 1 or 2. For Standard, Zutritt
                // verweigert signalisieren (Seq) has AutomappingAnzahl 2 and MaxAnzahl 2. The
                // Wandleser device definition has exactly two module port actions for that same
                // port action: one on port 2 (LED rot) and one on port 4 (Hupe).
                b.Property<int>("AutomappingAnzahl").HasColumnType("INTEGER");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                // MaxAnzahl and MinAnzahl are plain integer counts; the seeds use Min 0 or 1 and
                // Max 1 or 2. Ausweis lesen is 1..1 on all five entrance kinds, while
                // Sabotageports überwachen on Standard is 0..2. The schema checks neither Min <=
                // Max nor that AutomappingAnzahl lies between the two.
                b.Property<int>("MaxAnzahl").HasColumnType("INTEGER");
                b.Property<int>("MinAnzahl").HasColumnType("INTEGER");
                b.Property<Guid>("RefIdEingangDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdPortaktionDefinition").HasColumnType("TEXT");
                // Sortierung is an ordering key within one entrance definition. Seed values start
                // at 10, and Funkverbindung schließen on the Schließzylinder kind has 999. Values
                // can tie: the two Alarm signalisieren rows on Standard both use 100. A sort on
                // this column alone therefore leaves the order of tied rows open.
                b.Property<int>("Sortierung").HasColumnType("INTEGER");

                b.HasKey("Id");
                // Each port action definition appears at most once per entrance definition. The
                // pair is the alternate key, whose first column covers the RefIdEingangDefinition
                // foreign key, so only RefIdPortaktionDefinition gets an extra index.
                b.HasAlternateKey("RefIdEingangDefinition", "RefIdPortaktionDefinition");
                b.HasIndex("RefIdPortaktionDefinition");
                b.ToTable("TAB_EINGANGPORTAKTIONDEFINITION");

                // Seed rows per entrance kind: Standard 12, Elektronischer Schließzylinder 4, EMA
                // passiv 13, EMA aktiv 6, Fahrstuhl 5. Each RefIdPortaktionDefinition equals a row
                // seeded in TAB_PORTAKTIONDEFINITION. Some of these Ids are referenced by the set
                // links in TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION. One EMA passiv
                // row, Tasterport überwachen, has AutomappingAnzahl 0 and MaxAnzahl 1.
                b.HasData(
                    new { Id = new Guid("e0100000-0101-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Ausweis lesen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0100000-0004-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"), Sortierung = 20 },
                    new { Id = new Guid("e0100000-0005-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt frei signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"), Sortierung = 30 },
                    new { Id = new Guid("e0100000-0008-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "Standardeingang Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"), Sortierung = 40 },
                    new { Id = new Guid("e0100000-0001-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"), Sortierung = 50 },
                    new { Id = new Guid("e0100000-0108-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Sabotageports überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"), Sortierung = 80 },
                    new { Id = new Guid("e0100000-0017-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "Standardeingang Alarm signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"), Sortierung = 100 },
                    new { Id = new Guid("e0100000-0016-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Alarm signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"), Sortierung = 100 },
                    new { Id = new Guid("e0100000-0102-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Türrückmelder überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000"), Sortierung = 60 },
                    new { Id = new Guid("e0100000-0106-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Tasterport überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"), Sortierung = 90 },
                    new { Id = new Guid("e0100000-0006-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Zutritt Dauerfrei signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"), Sortierung = 300 },
                    new { Id = new Guid("e0100000-0003-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Standardeingang Türrelais dauerfrei schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"), Sortierung = 50 },
                    new { Id = new Guid("e0200000-0101-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Ausweis lesen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0200000-0008-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "Eingang mit elektr. Schließzylinder Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"), Sortierung = 40 },
                    new { Id = new Guid("e0200000-0001-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"), Sortierung = 50 },
                    new { Id = new Guid("e0200000-0041-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Eingang mit elektr. Schließzylinder Funkverbindung schließen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000"), Sortierung = 999 },
                    new { Id = new Guid("e0300000-0101-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Ausweis lesen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0300000-0004-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"), Sortierung = 20 },
                    new { Id = new Guid("e0300000-0005-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt frei signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000"), Sortierung = 30 },
                    new { Id = new Guid("e0300000-0008-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "EMApassiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"), Sortierung = 40 },
                    new { Id = new Guid("e0300000-0001-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000"), Sortierung = 50 },
                    new { Id = new Guid("e0300000-0108-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Sabotageports überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000"), Sortierung = 80 },
                    new { Id = new Guid("e0300000-0017-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "EMApassiv Alarm signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000"), Sortierung = 100 },
                    new { Id = new Guid("e0300000-0016-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Alarm signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000"), Sortierung = 100 },
                    new { Id = new Guid("e0300000-0106-0000-6000-000000000000"), AutomappingAnzahl = 0, Comment = "EMApassiv Tasterport überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000"), Sortierung = 90 },
                    new { Id = new Guid("e0300000-0006-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Zutritt Dauerfrei signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"), Sortierung = 300 },
                    new { Id = new Guid("e0300000-0003-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv Türrelais dauerfrei schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000"), Sortierung = 50 },
                    new { Id = new Guid("e0300000-0302-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv EMA Status ueberwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"), Sortierung = 60 },
                    new { Id = new Guid("e0300000-0018-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMApassiv EMA scharf signalisieren ein (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0400000-0101-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMAaktiv Ausweis lesen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0400000-0008-0000-6000-000000000000"), AutomappingAnzahl = 2, Comment = "EMAaktiv Zutritt verweigert signalisieren (Seq) 1xHupe, 1xLED'", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 2, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000"), Sortierung = 40 },
                    new { Id = new Guid("e0400000-0302-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMAaktiv EMA Status ueberwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000"), Sortierung = 60 },
                    new { Id = new Guid("e0400000-0018-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMAaktiv EMA scharf signalisieren ein (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000"), Sortierung = 70 },
                    new { Id = new Guid("e0400000-0009-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMAaktiv EMA scharf schalten (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000"), Sortierung = 71 },
                    new { Id = new Guid("e0400000-0306-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "EMAaktiv EMA Meldelinie überwachen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000"), Sortierung = 72 },
                    new { Id = new Guid("e0500000-0101-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Fahrstuhl Ausweis lesen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000"), Sortierung = 10 },
                    new { Id = new Guid("e0500000-0004-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Fahrstuhl Zutritt frei signalisieren (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000"), Sortierung = 20 },
                    new { Id = new Guid("e0500000-0031-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Fahrstuhl Fahrstuhlrelais ein (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 1, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000"), Sortierung = 30 },
                    new { Id = new Guid("e0500000-0006-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Fahrstuhl Zutritt Dauerfrei signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000"), Sortierung = 40 },
                    new { Id = new Guid("e0500000-0033-0000-6000-000000000000"), AutomappingAnzahl = 1, Comment = "Fahrstuhl Fahrstuhlrelais dauerfrei schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "EingangPortaktionDefinitionSeedData", MaxAnzahl = 1, MinAnzahl = 0, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000"), Sortierung = 50 });
            });

            // Configured port actions. Each row binds one configured entrance and one of its
            // definition's port actions to one concrete device and one module port action, and it
            // carries a Dauer value. No rows are seeded. There is no unique constraint, so one
            // entrance can hold several rows for the same entrance port action definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // Dauer is a plain int, and the schema does not bound it by the DauerMin and
                // DauerMax of the referenced module port action. For example, Türrelais schalten
                // on port 11 of the I/O-Box RS-485 defines 1 to 255 with standard 5, yet any int
                // is accepted here.
                b.Property<int>("Dauer").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<Guid>("RefIdEingang").HasColumnType("TEXT");
                b.Property<Guid>("RefIdEingangPortaktionDefinition").HasColumnType("TEXT");
                // RefIdGeraet points at a concrete device in TAB_GERAET, and
                // RefIdModulPortaktionDefinition points at a port action of a device-definition
                // port. The schema does not check that the device's definition owns that port. It
                // also does not check that the module port action and the entrance port action
                // name the same port action definition.
                b.Property<Guid>("RefIdGeraet").HasColumnType("TEXT");
                b.Property<Guid>("RefIdModulPortaktionDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // RefIdEingang, RefIdGeraet and RefIdModulPortaktionDefinition each get a
                // single-column index. RefIdEingangPortaktionDefinition is covered by the two
                // composite indexes below, which start with it. None of these indexes is unique.
                b.HasIndex("RefIdEingang");
                b.HasIndex("RefIdGeraet");
                b.HasIndex("RefIdModulPortaktionDefinition");
                // The two composite indexes serve lookups of one entrance port action definition
                // within one entrance, or together with one device.
                b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdEingang");
                b.HasIndex("RefIdEingangPortaktionDefinition", "RefIdGeraet");
                b.ToTable("TAB_EINGANGPORTAKTION");
            });

            // Concrete devices configured in a profile, each an instance of one device definition.
            // Adresse and Name are required; Beschriftung and Montageort are optional. No rows are
            // seeded.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                // Adresse is stored as a string rather than a number, so the unique index below
                // compares it as text. Under that comparison "1" and "01" are different addresses.
                b.Property<string>("Adresse").IsRequired().HasColumnType("TEXT");
                b.Property<string>("Beschriftung").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Montageort").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                // Both references are required and cascade. Deleting a device definition removes
                // every device of that kind in every profile, and deleting a profile removes its
                // devices.
                b.Property<Guid>("RefIdGeraeteDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdProfilTuercontroller").HasColumnType("TEXT");

                b.HasKey("Id");
                b.HasIndex("RefIdGeraeteDefinition");
                b.HasIndex("RefIdProfilTuercontroller");
                // Within one profile, both Adresse and Name must be unique, though the same
                // address or name may recur in another profile. Adding a second device with an
                // address already used in its profile fails at this index.
                b.HasIndex("Adresse", "RefIdProfilTuercontroller").IsUnique();
                b.HasIndex("Name", "RefIdProfilTuercontroller").IsUnique();
                b.ToTable("TAB_GERAET");
            });

            // Device definitions: the kinds of device that can be configured. Each one references
            // a hardware definition and owns module port definitions. This block carries the
            // Sortierung property that Up adds, next to Nr.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // GeraeteTyp is a plain integer. The seed rows use 0, 1 and 2, and Wandleser mit
                // I/O-Box and Schließzylinder, Türdrücker oder Beschlag both have 2.
                b.Property<int>("GeraeteTyp").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                b.Property<int>("Nr").HasColumnType("INTEGER");
                // The hardware reference is required and cascades, so each device definition
                // belongs to exactly one hardware definition.
                b.Property<Guid>("RefIdHardwareDefinition").HasColumnType("TEXT");
                // Sortierung is the column Up adds: INTEGER, non-nullable, with no index. Its seed
                // values below are the same four values Up's UpdateData calls write.
                b.Property<int>("Sortierung").HasColumnType("INTEGER");

                b.HasKey("Id");
                // Names are unique across the table. The hardware-definition foreign key gets its
                // own non-unique index.
                b.HasIndex("Name").IsUnique();
                b.HasIndex("RefIdHardwareDefinition");
                b.ToTable("TAB_GERAETEDEFINITION");

                // Four seed rows, all referencing the single seeded hardware definition, RS485. Nr
                // 1..4 orders them Wandleser mit I/O-Box, Wandleser, I/O-Box RS-485,
                // Schließzylinder. Sortierung 1..4 orders them Wandleser, I/O-Box RS-485,
                // Schließzylinder, Wandleser mit I/O-Box. These Ids are referenced by the
                // entrance-device links, by the module port definitions and by Up.
                b.HasData(
                    new { Id = new Guid("da100fff-ffff-0000-1000-000000000000"), GeraeteTyp = 2, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "GeraeteDefinitionSeedData", Name = "Wandleser mit I/O-Box", Nr = 1, RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"), Sortierung = 4 },
                    new { Id = new Guid("da000fff-ffff-0000-1000-000000000000"), GeraeteTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "GeraeteDefinitionSeedData", Name = "Wandleser", Nr = 2, RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"), Sortierung = 1 },
                    new { Id = new Guid("d0200fff-ffff-0000-1000-000000000000"), GeraeteTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "GeraeteDefinitionSeedData", Name = "I/O-Box RS-485", Nr = 3, RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"), Sortierung = 2 },
                    new { Id = new Guid("de100fff-ffff-0000-1000-000000000000"), GeraeteTyp = 2, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "GeraeteDefinitionSeedData", Name = "Schließzylinder, Türdrücker oder Beschlag", Nr = 4, RefIdHardwareDefinition = new Guid("a4850000-0000-0000-0000-000000000000"), Sortierung = 3 });
            });

            // Hardware definitions, the top of the device chain. Because every relationship
            // cascades, deleting one removes its device definitions, their module ports and module
            // port actions, and the devices and configured port actions built on them.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // HAL_Type is required. As with BL_Type, the seeded value is an assembly-qualified
                // type name string. Name is required and unique.
                b.Property<string>("HAL_Type").IsRequired().HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");

                b.HasKey("Id");
                b.HasIndex("Name").IsUnique();
                b.ToTable("TAB_HARDWAREDEFINITION");

                // A single hardware definition named RS485, with a Comment. Every seeded device
                // definition references its Id.
                b.HasData(
                    new { Id = new Guid("a4850000-0000-0000-0000-000000000000"), Comment = "RS485 an Bus direkt am TC", HAL_Type = "LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485, LORVENIA.Tuercontroller.HardwareAdapter.RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "HardwareDefinitionSeedData", Name = "RS485" });
            });

            // Ports of a device definition: each row gives one port number with a description. The
            // index on RefIdGeraeteDefinition is not unique, and no key covers the pair of device
            // definition and PortNr. The schema therefore accepts two rows with the same port
            // number on one device definition.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("PortBeschreibung").HasColumnType("TEXT");
                // PortNr is numbered per device definition, so the same number recurs across
                // kinds. Port 25 is the Sabotagekontakt on Wandleser mit I/O-Box, Wandleser and
                // I/O-Box RS-485. Port 11 is Relais 1 on the RS-485 box but Kupplung on the
                // Schließzylinder.
                b.Property<int>("PortNr").HasColumnType("INTEGER");
                b.Property<Guid>("RefIdGeraeteDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                b.HasIndex("RefIdGeraeteDefinition");
                b.ToTable("TAB_MODULPORTDEFINITION");

                // 28 seed rows. Wandleser mit I/O-Box has ports 0, 1, 2, 4, 25, 11, 12, 21 and 22.
                // Wandleser has 0, 1, 2, 4 and 25. I/O-Box RS-485 has 11 to 14 and 21 to 25.
                // Schließzylinder, Türdrücker oder Beschlag has 0, 11, 2, 4 and 99.
                // TAB_MODULPORTAKTIONDEFINITION's seed rows reference these Ids.
                b.HasData(
                    new { Id = new Guid("da100000-ffff-0000-3000-000000000000"), Comment = "EingabeIM an VoxioLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Ausweisleser", PortNr = 0, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100001-ffff-0000-3000-000000000000"), Comment = "LED grün an VoxioLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "LED gruen", PortNr = 1, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100002-ffff-0000-3000-000000000000"), Comment = "LED rot an VoxioLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "LED rot", PortNr = 2, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100004-ffff-0000-3000-000000000000"), Comment = "Hupe an VoxioLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Hupe", PortNr = 4, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100025-ffff-0000-3000-000000000000"), Comment = "Sabotagekontakt an VoxioLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Sabotagekontakt", PortNr = 25, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100011-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 1 an I/O-Box I2C", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 1 ST1 (1-3) I2C-Box", PortNr = 11, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100012-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 2 an I/O-Box I2C", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 2 ST2 (1-3) I2C-Box", PortNr = 12, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100021-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 1 an I/O-Box I2C", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 1 ST2 (6,7) I2C-Box", PortNr = 21, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da100022-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 2 an I/O-Box I2C", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 2 ST1 (6,7) I2C-Box", PortNr = 22, RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da000000-ffff-0000-3000-000000000000"), Comment = "EingabeIM an WandLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Ausweisleser", PortNr = 0, RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da000001-ffff-0000-3000-000000000000"), Comment = "LED grün an WandLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "LED gruen", PortNr = 1, RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da000002-ffff-0000-3000-000000000000"), Comment = "LED rot an WandLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "LED rot", PortNr = 2, RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da000004-ffff-0000-3000-000000000000"), Comment = "Hupe an WandLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Hupe", PortNr = 4, RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("da000025-ffff-0000-3000-000000000000"), Comment = "Sabotagekontakt an WandLeser", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Sabotagekontakt", PortNr = 25, RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200011-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 1 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 1 (REL1 ST5)", PortNr = 11, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200012-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 2 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 2 (REL2 ST6)", PortNr = 12, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200013-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 3 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 3 (REL3 ST7)", PortNr = 13, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200014-ffff-0000-3000-000000000000"), Comment = "Dig. Ausgang 4 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Relais 4 (REL4 ST8)", PortNr = 14, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200021-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 1 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 1 (E1 ST12)", PortNr = 21, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200022-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 2 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 2 (E2 ST11)", PortNr = 22, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200023-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 3 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 3 (E3 ST10)", PortNr = 23, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200024-ffff-0000-3000-000000000000"), Comment = "Dig. Eingang 4 an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Digitaler Eingang 4 (E4 ST9)", PortNr = 24, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("d0200025-ffff-0000-3000-000000000000"), Comment = "Sabotagekontakt an I/O-Box RS485", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Sabotagekontakt", PortNr = 25, RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("de100000-ffff-0000-3000-000000000000"), Comment = "EingabeIM an elektr. Schließzylinder", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Ausweisleser", PortNr = 0, RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("de100011-ffff-0000-3000-000000000000"), Comment = "LED grün an elektr. Schließzylinder", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Kupplung", PortNr = 11, RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("de100002-ffff-0000-3000-000000000000"), Comment = "LED rot an elektr. Schließzylinder", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "LED rot", PortNr = 2, RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("de100004-ffff-0000-3000-000000000000"), Comment = "Hupe an elektr. Schließzylinder", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Hupe", PortNr = 4, RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") },
                    new { Id = new Guid("de100099-ffff-0000-3000-000000000000"), Comment = "Funkverbindung an elektr. Schließzylinder", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortDefinitionSeedData", PortBeschreibung = "Funkverbindung", PortNr = 99, RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000") });
            });

            // Module port actions: which port actions a given device-definition port can carry,
            // and the duration limits for each. This table and TAB_EINGANGPORTAKTIONDEFINITION
            // meet at TAB_PORTAKTIONDEFINITION. An entrance port action and a module port action
            // that share a RefIdPortaktionDefinition describe the same action, one from the
            // entrance side and one from the device side.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // DauerMax, DauerMin and DauerStandard are integers with no check that Min <=
                // Standard <= Max. Türrelais schalten, Fahrstuhlrelais schalten and Zutritt frei
                // on LED grün use 1 to 255 with standard 5. Zutritt verweigert on LED rot and Hupe
                // uses 1 to 6 with 3, and Zutritt frei on Hupe uses 1 to 6 with 1. Funkverbindung
                // schließen uses 0 to 50 with 8. Every other seed row has all three at 0.
                b.Property<int>("DauerMax").HasColumnType("INTEGER");
                b.Property<int>("DauerMin").HasColumnType("INTEGER");
                b.Property<int>("DauerStandard").HasColumnType("INTEGER");
                // DauerTyp is an integer code, and the seeds use 0, 1, 3 and 4. It is independent
                // of the limits: several rows with DauerTyp 1, such as the TuerOffenAlarm (Zeit)
                // rows, have 0 for all three limits.
                b.Property<int>("DauerTyp").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                // ModulAktionTyp is an integer code. In the seeds it is 0 on every row for I/O-Box
                // ports (11 to 14, 21 to 25) and on the Schließzylinder port 11 row. It is 1 on
                // ports 0, 1, 2, 4 and 25 of both Wandleser definitions and on the other
                // Schließzylinder rows.
                b.Property<int>("ModulAktionTyp").HasColumnType("INTEGER");
                b.Property<Guid>("RefIdModulPortDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdPortaktionDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // A port carries each port action at most once. RefIdModulPortDefinition leads the
                // alternate key and needs no separate index, while RefIdPortaktionDefinition gets
                // one.
                b.HasAlternateKey("RefIdModulPortDefinition", "RefIdPortaktionDefinition");
                b.HasIndex("RefIdPortaktionDefinition");
                b.ToTable("TAB_MODULPORTAKTIONDEFINITION");

                // One port can carry several actions: port 11 of the I/O-Box RS-485 has four rows,
                // for Türrelais schalten, Türrelais Dauerfrei schalten, Fahrstuhlrelais schalten
                // and Fahrstuhlrelais Dauerfrei schalten. Each row has its own limits. Conversely,
                // Türrelais schalten is offered on RS-485 ports 11 and 13, on port 11 of Wandleser
                // mit I/O-Box and on port 11 of the Schließzylinder.
                b.HasData(
                    new { Id = new Guid("da100011-0001-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 11 Türrelais schalten (Zeit)", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000") },
                    new { Id = new Guid("da100011-0003-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 11 Türrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000") },
                    new { Id = new Guid("da100021-0102-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 21 Türrückmelder überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000") },
                    new { Id = new Guid("da100021-0302-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 21 EMA Status ueberwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100021-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000") },
                    new { Id = new Guid("da100012-0010-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 12 TuerOffenAlarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000") },
                    new { Id = new Guid("da100012-0013-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 12 SabotageAlarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000") },
                    new { Id = new Guid("da100012-0016-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 12 Alarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000") },
                    new { Id = new Guid("da100012-0019-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 12 Port schalten (Zeit)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000") },
                    new { Id = new Guid("da100012-0020-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 12 Port schalten (Seq)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000") },
                    new { Id = new Guid("da100022-0106-0000-9000-000000000000"), Comment = "I/O-Box I2C Port 22 Taster überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("da100022-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000") },
                    new { Id = new Guid("da100001-0004-0000-9000-000000000000"), Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000") },
                    new { Id = new Guid("da100002-0008-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("da100002-0018-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein (Zeitdauer)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000") },
                    new { Id = new Guid("da100004-0005-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)", DauerMax = 6, DauerMin = 1, DauerStandard = 1, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000") },
                    new { Id = new Guid("da100004-0008-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("da100001-0006-0000-9000-000000000000"), Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100001-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000") },
                    new { Id = new Guid("da100000-0101-0000-9000-000000000000"), Comment = "VoxioLeser Port 0 Ausweis lesen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100000-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000") },
                    new { Id = new Guid("da100025-0108-0000-9000-000000000000"), Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100025-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000") },
                    new { Id = new Guid("da100002-0014-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000") },
                    new { Id = new Guid("da100004-0014-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000") },
                    new { Id = new Guid("da100002-0011-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000") },
                    new { Id = new Guid("da100004-0011-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000") },
                    new { Id = new Guid("da100002-0017-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000") },
                    new { Id = new Guid("da100004-0017-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000") },
                    new { Id = new Guid("d0200011-0001-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 11 Türrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000") },
                    new { Id = new Guid("d0200011-0003-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 11 Türrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000") },
                    new { Id = new Guid("d0200021-0102-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 21 Türrückmelder überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0010-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 TuerOffenAlarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0013-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 SabotageAlarm  (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0016-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 Alarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0019-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 Port schalten (Zeit)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0020-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 Port schalten (Seq)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000") },
                    new { Id = new Guid("d0200022-0106-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 22 Taster überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200022-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000") },
                    new { Id = new Guid("d0200013-0001-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 13 Türrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000") },
                    new { Id = new Guid("d0200013-0003-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 13 Türrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0003-0000-5000-000000000000") },
                    new { Id = new Guid("d0200023-0102-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 23 Türrückmelder überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0102-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0010-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 TuerOffenAlarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0010-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0013-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 SabotageAlarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0013-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0016-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 Alarm (Zeit) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0016-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0019-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 Port schalten (Zeit)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0019-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0020-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 Port schalten (Seq)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0020-0000-5000-000000000000") },
                    new { Id = new Guid("d0200024-0106-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 24 Taster überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0106-0000-5000-000000000000") },
                    new { Id = new Guid("d0200025-0108-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 25 Sabotagekontakt überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200025-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000") },
                    new { Id = new Guid("d0200021-0302-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 21 EMA Status ueberwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200021-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000") },
                    new { Id = new Guid("d0200023-0302-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 23 EMA Status ueberwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200023-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0302-0000-5000-000000000000") },
                    new { Id = new Guid("d0200024-0306-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 24 EMA Meldelinie ueberwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200024-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0306-0000-5000-000000000000") },
                    new { Id = new Guid("d0200013-0009-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 13 EMA scharf schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0009-0000-5000-000000000000") },
                    new { Id = new Guid("d0200011-0031-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0031-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000") },
                    new { Id = new Guid("d0200013-0031-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0031-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais schalten", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0031-0000-5000-000000000000") },
                    new { Id = new Guid("d0200011-0033-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 11 Fahrstuhlrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000") },
                    new { Id = new Guid("d0200012-0033-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 12 Fahrstuhlrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200012-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000") },
                    new { Id = new Guid("d0200013-0033-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 13 Fahrstuhlrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200013-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000") },
                    new { Id = new Guid("d0200014-0033-0000-9000-000000000000"), Comment = "I/O-Box RS485 Port 14 Fahrstuhlrelais Dauerfrei schalten", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("d0200014-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0033-0000-5000-000000000000") },
                    new { Id = new Guid("da000001-0004-0000-9000-000000000000"), Comment = "VoxioLeser Port 1 Zuttritt frei (LED grün)", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0004-0000-5000-000000000000") },
                    new { Id = new Guid("da000002-0008-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 Zuttritt verweigert (LED rot)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("da000004-0005-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 Zuttritt frei (Hupe)", DauerMax = 6, DauerMin = 1, DauerStandard = 1, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0005-0000-5000-000000000000") },
                    new { Id = new Guid("da000004-0008-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 Zuttritt verweigert (Hupe)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("da000000-0101-0000-9000-000000000000"), Comment = "VoxioLeser Port 0 Ausweis lesen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000000-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000") },
                    new { Id = new Guid("da000025-0108-0000-9000-000000000000"), Comment = "VoxioLeser Port 25 Sabotagekontakt Leser überwachen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000025-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0108-0000-5000-000000000000") },
                    new { Id = new Guid("da000001-0006-0000-9000-000000000000"), Comment = "VoxioLeser Port 1 Zuttritt Dauerfrei (LED grün)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000001-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0006-0000-5000-000000000000") },
                    new { Id = new Guid("da000002-0014-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) SabotageAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000") },
                    new { Id = new Guid("da000004-0014-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) SabotageAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0014-0000-5000-000000000000") },
                    new { Id = new Guid("da000002-0011-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) TuerOffenAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000") },
                    new { Id = new Guid("da000004-0011-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) TuerOffenAlarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0011-0000-5000-000000000000") },
                    new { Id = new Guid("da000002-0017-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) Alarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000") },
                    new { Id = new Guid("da000004-0017-0000-9000-000000000000"), Comment = "VoxioLeser Port 4 (Hupe) Alarm (Seq) signalisieren", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0017-0000-5000-000000000000") },
                    new { Id = new Guid("da000002-0018-0000-9000-000000000000"), Comment = "VoxioLeser Port 2 (LED rot) EMA scharf signalisieren ein(Zeitdauer)", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("da000002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0018-0000-5000-000000000000") },
                    new { Id = new Guid("de100011-0001-0000-9000-000000000000"), Comment = "Schließzylinder Port 11 Türrelais kuppeln", DauerMax = 255, DauerMin = 1, DauerStandard = 5, DauerTyp = 1, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 0, RefIdModulPortDefinition = new Guid("de100011-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0001-0000-5000-000000000000") },
                    new { Id = new Guid("de100002-0008-0000-9000-000000000000"), Comment = "Schließzylinder Port 2 Zuttritt verweigert (LED rot)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("de100002-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("de100004-0008-0000-9000-000000000000"), Comment = "Schließzylinder Port 4 Zuttritt verweigert (Hupe)", DauerMax = 6, DauerMin = 1, DauerStandard = 3, DauerTyp = 3, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("de100004-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0008-0000-5000-000000000000") },
                    new { Id = new Guid("de100000-0101-0000-9000-000000000000"), Comment = "Schließzylinder Port 0 Ausweis lesen", DauerMax = 0, DauerMin = 0, DauerStandard = 0, DauerTyp = 0, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("de100000-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0101-0000-5000-000000000000") },
                    new { Id = new Guid("de100099-0041-0000-9000-000000000000"), Comment = "Schließzylinder Funkverbindung schließen", DauerMax = 50, DauerMin = 0, DauerStandard = 8, DauerTyp = 4, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ModulPortaktionDefinitionSeedData", ModulAktionTyp = 1, RefIdModulPortDefinition = new Guid("de100099-ffff-0000-3000-000000000000"), RefIdPortaktionDefinition = new Guid("ffffffff-0041-0000-5000-000000000000") });
            });

            // Parameter definitions: named integer settings with a range, a default and two
            // activation flags. Entrance kinds are linked to them through
            // TAB_EINGANGPARAMETERDEFINITION, and configured entrances store their values in
            // TAB_EINGANGPARAMETER.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // IsActivable and IsActiveStandard are bools stored as INTEGER. In the seeds, Nr 1
                // is not activable but is active by default, while Nr 2 and Nr 3 are activable and
                // inactive by default.
                b.Property<bool>("IsActivable").HasColumnType("INTEGER");
                b.Property<bool>("IsActiveStandard").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                b.Property<int>("Nr").HasColumnType("INTEGER");
                // ValueMax, ValueMin and ValueStandard give the range and the default, and the
                // schema does not check their order. The seeds set Nr 1 to 0..600 with default 0,
                // Nr 2 to 1..600 with default 30, and Nr 3 to 1..3600 with default 60. ValueTyp is
                // 1 on all three.
                b.Property<int>("ValueMax").HasColumnType("INTEGER");
                b.Property<int>("ValueMin").HasColumnType("INTEGER");
                b.Property<int>("ValueStandard").HasColumnType("INTEGER");
                b.Property<int>("ValueTyp").HasColumnType("INTEGER");

                b.HasKey("Id");
                // Name and Nr are each unique across the table, so a parameter definition can be
                // identified by either one.
                b.HasIndex("Name").IsUnique();
                b.HasIndex("Nr").IsUnique();
                b.ToTable("TAB_PARAMETERDEFINITION");

                // Three rows. Their Ids are the targets of the five entrance-parameter links
                // seeded earlier.
                b.HasData(
                    new { Id = new Guid("00000000-0001-0000-bbbb-000000000000"), IsActivable = false, IsActiveStandard = true, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ParameterDefinitionSeedData", Name = "Verzögere Alarm bei unberechtigter Türöffnung", Nr = 1, ValueMax = 600, ValueMin = 0, ValueStandard = 0, ValueTyp = 1 },
                    new { Id = new Guid("00000000-0002-0000-bbbb-000000000000"), IsActivable = true, IsActiveStandard = false, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ParameterDefinitionSeedData", Name = "Türöffnungsdauer überwachen bei berechtigter Türöffnung", Nr = 2, ValueMax = 600, ValueMin = 1, ValueStandard = 30, ValueTyp = 1 },
                    new { Id = new Guid("00000000-0003-0000-bbbb-000000000000"), IsActivable = true, IsActiveStandard = false, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ParameterDefinitionSeedData", Name = "Zutrittswiederholverzögerung", Nr = 3, ValueMax = 3600, ValueMin = 1, ValueStandard = 60, ValueTyp = 1 });
            });

            // Port action definitions: the catalogue of actions, each with a Name and a unique Nr.
            // Entrance port actions and module port actions reference it directly; port action
            // sets reach it through the entrance port actions.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                b.Property<int>("Nr").HasColumnType("INTEGER");

                b.HasKey("Id");
                // Only Nr is indexed, and the index is unique. Two actions may share a name, but
                // never a number.
                b.HasIndex("Nr").IsUnique();
                b.ToTable("TAB_PORTAKTIONDEFINITION");

                // 29 seed rows with Nr from 0 to 306. The numbers are not contiguous; 12 and 15,
                // for example, are absent. Their Ids are the RefIdPortaktionDefinition targets of
                // the entrance and module port action seeds.
                b.HasData(
                    new { Id = new Guid("ffffffff-0000-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Port aus", Nr = 0 },
                    new { Id = new Guid("ffffffff-0001-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Tuerrelais Zeitdauer ein", Nr = 1 },
                    new { Id = new Guid("ffffffff-0002-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Tuerrelais Sequenz ein", Nr = 2 },
                    new { Id = new Guid("ffffffff-0003-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Tuerrelais Dauerfrei ein", Nr = 3 },
                    new { Id = new Guid("ffffffff-0004-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Zutritt frei signalisieren ein (Zeitdauer)", Nr = 4 },
                    new { Id = new Guid("ffffffff-0005-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Zutritt frei signalisieren ein (Sequenz)", Nr = 5 },
                    new { Id = new Guid("ffffffff-0006-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Zutritt Dauerfrei signalisieren ein", Nr = 6 },
                    new { Id = new Guid("ffffffff-0007-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Zutritt verweigert signalisieren ein (Zeitdauer)", Nr = 7 },
                    new { Id = new Guid("ffffffff-0008-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Zutritt verweigert signalisieren ein (Sequenz)", Nr = 8 },
                    new { Id = new Guid("ffffffff-0009-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "EMA scharf schalten", Nr = 9 },
                    new { Id = new Guid("ffffffff-0010-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Tuer geoeffnet Alarm signalisieren ein (Zeitdauer)", Nr = 10 },
                    new { Id = new Guid("ffffffff-0011-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Tuer geoeffnet Alarm signalisieren ein (Sequenz)", Nr = 11 },
                    new { Id = new Guid("ffffffff-0013-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Sabotagealarm signalisieren ein (Zeitdauer)", Nr = 13 },
                    new { Id = new Guid("ffffffff-0014-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Sabotagealarm signalisieren ein (Sequenz)", Nr = 14 },
                    new { Id = new Guid("ffffffff-0016-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Alarm signalisieren ein (Zeitdauer)", Nr = 16 },
                    new { Id = new Guid("ffffffff-0017-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Alarm signalisieren ein (Sequenz)", Nr = 17 },
                    new { Id = new Guid("ffffffff-0018-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "EMA scharf signalisieren ein (Zeitdauer)", Nr = 18 },
                    new { Id = new Guid("ffffffff-0019-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Port einschalten (Zeitdauer)", Nr = 19 },
                    new { Id = new Guid("ffffffff-0020-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Port einschalten (Sequenz)", Nr = 20 },
                    new { Id = new Guid("ffffffff-0031-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Fahrstuhlrelais ein (Zeitdauer)", Nr = 31 },
                    new { Id = new Guid("ffffffff-0033-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Fahrstuhlrelais Dauerfrei ein", Nr = 33 },
                    new { Id = new Guid("ffffffff-0041-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Verbindung schliessen", Nr = 41 },
                    new { Id = new Guid("ffffffff-0101-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Ausweis lesen", Nr = 101 },
                    new { Id = new Guid("ffffffff-0102-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Türrückmelder überwachen", Nr = 102 },
                    new { Id = new Guid("ffffffff-0106-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Türtaster", Nr = 106 },
                    new { Id = new Guid("ffffffff-0108-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Sabotage überwachen", Nr = 108 },
                    new { Id = new Guid("ffffffff-0110-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "Port auf geschlossen ueberwachen", Nr = 110 },
                    new { Id = new Guid("ffffffff-0302-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "EMA Status ueberwachen", Nr = 302 },
                    new { Id = new Guid("ffffffff-0306-0000-5000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionDefinitionSeedData", Name = "EMA Meldelinie ueberwachen", Nr = 306 });
            });

            // Link table that assigns entrance port action definitions to port action sets, where
            // a set is a named group within one entrance kind.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                // Both references are required and cascade, so deleting either the entrance port
                // action definition or the set removes the link.
                b.Property<Guid>("RefIdEingangPortaktionDefinition").HasColumnType("TEXT");
                b.Property<Guid>("RefIdPortaktionsetDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // A port action appears at most once per set but may belong to several sets. EMA
                // passiv's Alarm signalisieren (Zeit) is in both Alarm signalisieren ein (Nr 3)
                // and Alarm signalisieren nur Relaise (Nr 4). The schema does not require both
                // sides of a link to belong to the same entrance definition; the seed rows keep
                // them matched.
                b.HasAlternateKey("RefIdEingangPortaktionDefinition", "RefIdPortaktionsetDefinition");
                b.HasIndex("RefIdPortaktionsetDefinition");
                b.ToTable("TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION");

                // Standard's set Zutritt frei ein holds Türrelais schalten plus Zutritt frei
                // signalisieren (Zeit) and (Seq). Its Dauerfreigabe ein set holds Zutritt
                // Dauerfrei signalisieren and Türrelais dauerfrei schalten. Elektronischer
                // Schließzylinder's Zutritt verweigern ein set holds both Zutritt verweigert
                // signalisieren and Funkverbindung schließen.
                b.HasData(
                    new { Id = new Guid("e0100000-0001-0001-8000-000000000000"), Comment = "Zutritt freigeben Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0001-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0100000-0004-0001-8000-000000000000"), Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0004-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0100000-0005-0001-8000-000000000000"), Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0005-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0100000-0008-0002-8000-000000000000"), Comment = "Zutritt verweigert signalisieren (Seq) 2x", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0008-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0002-7000-000000000000") },
                    new { Id = new Guid("e0100000-0016-0003-8000-000000000000"), Comment = "Alarm (Zeit) signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0016-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000") },
                    new { Id = new Guid("e0100000-0017-0003-8000-000000000000"), Comment = "Alarm (Seq) signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0017-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0003-7000-000000000000") },
                    new { Id = new Guid("e0100000-0006-0006-8000-000000000000"), Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0006-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000") },
                    new { Id = new Guid("e0100000-0003-0006-8000-000000000000"), Comment = "Dauerfrei Relais ein (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0100000-0003-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0100000-ffff-0006-7000-000000000000") },
                    new { Id = new Guid("e0200000-0001-0001-8000-000000000000"), Comment = "Zutritt freigeben Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0200000-0001-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0200000-0008-0002-8000-000000000000"), Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0200000-0008-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000") },
                    new { Id = new Guid("e0200000-0041-0002-8000-000000000000"), Comment = "Funkverbindung schließen", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0200000-0041-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0200000-ffff-0002-7000-000000000000") },
                    new { Id = new Guid("e0300000-0001-0001-8000-000000000000"), Comment = "Zutritt freigeben Türrelais schalten", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0001-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0300000-0004-0001-8000-000000000000"), Comment = "Zutritt freigeben Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0004-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0300000-0005-0001-8000-000000000000"), Comment = "Zutritt freigeben Zutritt frei signalisieren (Seq)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0005-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0300000-0008-0002-8000-000000000000"), Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0008-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0002-7000-000000000000") },
                    new { Id = new Guid("e0300000-0016-0003-8000-000000000000"), Comment = "Alarm (Zeit) signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000") },
                    new { Id = new Guid("e0300000-0017-0003-8000-000000000000"), Comment = "Alarm (Seq) signalisieren", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0017-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0003-7000-000000000000") },
                    new { Id = new Guid("e0300000-0016-0004-8000-000000000000"), Comment = "Alarm signalisieren ein nur Relaise (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0016-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0004-7000-000000000000") },
                    new { Id = new Guid("e0300000-0006-0006-8000-000000000000"), Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0006-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000") },
                    new { Id = new Guid("e0300000-0003-0006-8000-000000000000"), Comment = "Dauerfrei Relais ein (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0003-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0006-7000-000000000000") },
                    new { Id = new Guid("e0300000-0018-0007-8000-000000000000"), Comment = "EMA scharf signalisieren ein (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0300000-0018-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0300000-ffff-0007-7000-000000000000") },
                    new { Id = new Guid("e0400000-0008-0002-8000-000000000000"), Comment = "Zutritt verweigern Zutritt verweigert signalisieren (Seq) 2x", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0400000-0008-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0002-7000-000000000000") },
                    new { Id = new Guid("e0400000-0009-0005-8000-000000000000"), Comment = "EMA scharf schalten (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0400000-0009-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0005-7000-000000000000") },
                    new { Id = new Guid("e0400000-0018-0007-8000-000000000000"), Comment = "EMA scharf signalisieren ein (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0400000-0018-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0400000-ffff-0007-7000-000000000000") },
                    new { Id = new Guid("e0500000-0031-0001-8000-000000000000"), Comment = "Fahrstuhlrelais ein (Zeitdauer)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0500000-0031-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0500000-0004-0001-8000-000000000000"), Comment = "Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0500000-0004-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0001-7000-000000000000") },
                    new { Id = new Guid("e0500000-0006-0006-8000-000000000000"), Comment = "Dauerfrei Zutritt frei signalisieren (Zeit)", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0500000-0006-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000") },
                    new { Id = new Guid("e0500000-0033-0006-8000-000000000000"), Comment = "Fahrstuhlrelais dauerfrei ein", LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetPortaktionDefinitionSeedData", RefIdEingangPortaktionDefinition = new Guid("e0500000-0033-0000-6000-000000000000"), RefIdPortaktionsetDefinition = new Guid("e0500000-ffff-0006-7000-000000000000") });
            });

            // Port action sets: named groups per entrance definition, numbered by Nr. A row here
            // does not list its members; membership is stored in the link table above.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("Name").IsRequired().HasColumnType("TEXT");
                b.Property<int>("Nr").HasColumnType("INTEGER");
                b.Property<Guid>("RefIdEingangDefinition").HasColumnType("TEXT");

                b.HasKey("Id");
                // Nr is unique per entrance definition, not across the table: Nr 1, Zutritt frei
                // ein, exists for Standard, Elektronischer Schließzylinder, EMA passiv and
                // Fahrstuhl. The alternate key starts with Nr, so the entrance-definition foreign
                // key gets its own index.
                b.HasAlternateKey("Nr", "RefIdEingangDefinition");
                b.HasIndex("RefIdEingangDefinition");
                b.ToTable("TAB_PORTAKTIONSETDEFINITION");

                // Seeded Nr values per entrance kind: Standard 1, 2, 3 and 6; Elektronischer
                // Schließzylinder 1 and 2; EMA passiv 1, 2, 3, 4, 6 and 7; EMA aktiv 2, 5 and 7;
                // Fahrstuhl 1 and 6.
                b.HasData(
                    new { Id = new Guid("e0100000-ffff-0001-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt frei ein", Nr = 1, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0100000-ffff-0002-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt verweigern ein", Nr = 2, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0100000-ffff-0003-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Alarm signalisieren ein", Nr = 3, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0100000-ffff-0006-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Dauerfreigabe ein", Nr = 6, RefIdEingangDefinition = new Guid("e0100000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0200000-ffff-0001-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt frei ein", Nr = 1, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0200000-ffff-0002-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt verweigern ein", Nr = 2, RefIdEingangDefinition = new Guid("e0200000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0001-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt frei ein", Nr = 1, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0002-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt verweigern ein", Nr = 2, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0003-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Alarm signalisieren ein", Nr = 3, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0006-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Dauerfreigabe ein", Nr = 6, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0007-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "EMA scharf signalisieren ein", Nr = 7, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0300000-ffff-0004-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Alarm signalisieren nur Relaise", Nr = 4, RefIdEingangDefinition = new Guid("e0300000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0400000-ffff-0002-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt verweigern ein", Nr = 2, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0400000-ffff-0005-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Ema scharf schalten", Nr = 5, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0400000-ffff-0007-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "EMA scharf signalisieren ein", Nr = 7, RefIdEingangDefinition = new Guid("e0400000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0500000-ffff-0001-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Zutritt frei ein", Nr = 1, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000") },
                    new { Id = new Guid("e0500000-ffff-0006-7000-000000000000"), LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "PortaktionsetDefinitionSeedData", Name = "Dauerfreigabe ein", Nr = 6, RefIdEingangDefinition = new Guid("e0500000-0000-0000-4000-000000000000") });
            });

            // Profiles: the owners of configured entrances and devices. Cascade delete removes a
            // profile's entrances and devices together with the profile.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Bezeichnung").IsRequired().HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                // IsStandard is a bool with no unique constraint, so the schema allows any number
                // of profiles to be marked as standard. The seed marks exactly one.
                b.Property<bool>("IsStandard").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");

                b.HasKey("Id");
                // Bezeichnung is required and unique across the table.
                b.HasIndex("Bezeichnung").IsUnique();
                b.ToTable("TAB_PROFIL_TUERCONTROLLER");

                // One seeded profile, Bezeichnung Standard, with IsStandard true.
                b.HasData(
                    new { Id = new Guid("00000000-0000-0000-c000-000000000001"), Bezeichnung = "Standard", IsStandard = true, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "ProfilTuercontrollerSeedData" });
            });

            // RSA settings: an optional RsaKey text and an IsRsaKeyUsed flag. The table has no
            // index beyond the primary key and no relationships.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBVerschluesselungRsaModel", b => {
                b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnName("ID").HasColumnType("TEXT");
                b.Property<string>("Comment").HasColumnName("S_COMMENT").HasColumnType("TEXT");
                b.Property<bool>("IsRsaKeyUsed").HasColumnType("INTEGER");
                b.Property<DateTime>("LastChange").HasColumnName("S_LASTCHANGE").HasColumnType("TEXT");
                b.Property<string>("LastModifier").IsRequired().HasColumnName("S_LASTMODIFIER").HasColumnType("TEXT");
                b.Property<string>("MandantToken").HasColumnName("S_MANDANTTOKEN").HasColumnType("TEXT");
                b.Property<string>("RsaKey").HasColumnType("TEXT");

                b.HasKey("Id");
                b.ToTable("TAB_VERSCHLUESSELUNG_RSA");

                // One row is seeded, with IsRsaKeyUsed false and no RsaKey value.
                b.HasData(
                    new { Id = new Guid("00000000-0000-0000-cccc-000000000001"), IsRsaKeyUsed = false, LastChange = new DateTime(2020, 2, 17, 0, 0, 0, 0, DateTimeKind.Unspecified), LastModifier = "VerschluesselungRsaSeedData" });
            });

            // Second pass: relationships. Every relationship in this model is required, declares
            // no inverse navigation (WithMany() without arguments) and cascades on delete.
            // Removing a principal row therefore removes its dependents, and their dependents in
            // turn. Here, deleting either parent of an entrance-device link removes the link.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangGeraeteDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel").WithMany().HasForeignKey("RefIdEingangDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel").WithMany().HasForeignKey("RefIdGeraeteDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // A configured entrance belongs to one entrance definition and one profile. Deleting
            // either one deletes the entrance and, through the blocks below, its parameter values
            // and configured port actions.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel").WithMany().HasForeignKey("RefIdEingangDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel").WithMany().HasForeignKey("RefIdProfilTuercontroller").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Deleting a parameter definition removes its entrance links here and, through the
            // next block, every stored value for it.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel").WithMany().HasForeignKey("RefIdEingangDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel").WithMany().HasForeignKey("RefIdParameterDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Parameter values depend on both the configured entrance and the parameter
            // definition, so deleting either one removes them.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel").WithMany().HasForeignKey("RefIdEingang").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel", "DBParameterDefinitionModel").WithMany().HasForeignKey("RefIdParameterDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Deleting a port action definition cascades into the entrance port action definitions
            // here and the module port action definitions further down. From those it cascades
            // into configured port actions and set links.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel").WithMany().HasForeignKey("RefIdEingangDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel").WithMany().HasForeignKey("RefIdPortaktionDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // A configured port action has four required parents, so deleting any of them removes
            // it: the entrance, the entrance port action definition, the device or the module port
            // action definition. Several cascade paths therefore reach this table. A profile, for
            // example, reaches it both through its entrances and through its devices.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel", "DBEingangModel").WithMany().HasForeignKey("RefIdEingang").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel").WithMany().HasForeignKey("RefIdEingangPortaktionDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", "DBGeraetModel").WithMany().HasForeignKey("RefIdGeraet").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", "DBModulPortaktionDefinitionModel").WithMany().HasForeignKey("RefIdModulPortaktionDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Devices belong to one device definition and one profile, and they are deleted with
            // either one.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel").WithMany().HasForeignKey("RefIdGeraeteDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel", "DBProfilTuercontrollerModel").WithMany().HasForeignKey("RefIdProfilTuercontroller").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Deleting the RS485 hardware definition would cascade to all four seeded device
            // definitions and to everything that depends on them.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel", "DBHardwareDefinitionModel").WithMany().HasForeignKey("RefIdHardwareDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Module ports belong to one device definition and are deleted with it.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel", "DBGeraeteDefinitionModel").WithMany().HasForeignKey("RefIdGeraeteDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Module port actions depend on both the port and the port action definition, so
            // deleting either one removes them.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel", "DBModulPortDefinitionModel").WithMany().HasForeignKey("RefIdModulPortDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel", "DBPortaktionDefinitionModel").WithMany().HasForeignKey("RefIdPortaktionDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Set links depend on both the entrance port action definition and the set.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionEingangPortaktionDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel", "DBEingangPortaktionDefinitionModel").WithMany().HasForeignKey("RefIdEingangPortaktionDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", "DBPortaktionsetDefinitionModel").WithMany().HasForeignKey("RefIdPortaktionsetDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            // Sets belong to one entrance definition and are removed with it, and their links go
            // with them through the block above.
            modelBuilder.Entity("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel", b => {
                b.HasOne("LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel", "DBEingangDefinitionModel").WithMany().HasForeignKey("RefIdEingangDefinition").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
#pragma warning restore 612, 618
        }

    }

}
