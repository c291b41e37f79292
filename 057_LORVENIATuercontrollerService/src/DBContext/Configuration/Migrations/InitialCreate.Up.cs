/*
 * Records the operations that create the complete schema: catalog tables of definitions,
 * per-profile tables that instantiate those definitions, and link tables that join them. Up first
 * queues every CreateTable call, each table placed after any table its foreign keys name, then
 * queues all CreateIndex calls, which only need their tables to exist; the queued operations run
 * in this order when the migration is applied. Every table has the same bookkeeping shape: a Guid
 * ID primary key plus S_COMMENT, S_LASTCHANGE, S_LASTMODIFIER and S_MANDANTTOKEN columns. Every
 * foreign key cascades on delete, so removing a profile or a definition row removes all rows that
 * depend on it, directly or through chains of tables.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Creates the 18 tables of the target model (InitialCreate.Designer.cs) with their keys,
        /// foreign keys and indexes; the tables are created before the tables that reference them,
        /// the reverse of the order in which Down drops them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Root catalog table with no foreign keys; TAB_PORTAKTIONSETDEFINITION,
            // TAB_EINGANGPARAMETERDEFINITION, TAB_EINGANG and TAB_EINGANGGERAETEDEFINITION point
            // their RefIdEingangDefinition at its ID, so it must exist before them. The Guid ID
            // and the DateTime S_LASTCHANGE use store type TEXT and the int Nr uses INTEGER, so
            // the database holds those forms and EF Core converts on read and write; the same
            // mapping recurs in every table below.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    BL_Type = table.Column<string>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Nr = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Only ID is a key here; Name gets a unique index after all tables exist,
                    // while Nr carries no uniqueness at all.
                    table.PrimaryKey("PK_TAB_EINGANGDEFINITION", x => x.ID);
                });

            // Hardware catalog, the principal of TAB_GERAETEDEFINITION through
            // RefIdHardwareDefinition. HAL_Type is declared non-null, so an insert without it is
            // rejected by the database.
            migrationBuilder.CreateTable(
                name: "TAB_HARDWAREDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    HAL_Type = table.Column<string>(type: "TEXT", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Uniqueness of Name is added later by IX_TAB_HARDWAREDEFINITION_Name, not by
                    // this constraint block.
                    table.PrimaryKey("PK_TAB_HARDWAREDEFINITION", x => x.ID);
                });

            // Parameter catalog. ValueMin, ValueMax, ValueStandard and ValueTyp are plain non-null
            // integers and no check constraint relates them, so the schema accepts any
            // combination; the two flags are bools stored as INTEGER. Name and Nr each get their
            // own unique index later, so either one identifies a parameter.
            migrationBuilder.CreateTable(
                name: "TAB_PARAMETERDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsActivable = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActiveStandard = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Nr = table.Column<int>(type: "INTEGER", nullable: false),
                    ValueMax = table.Column<int>(type: "INTEGER", nullable: false),
                    ValueMin = table.Column<int>(type: "INTEGER", nullable: false),
                    ValueStandard = table.Column<int>(type: "INTEGER", nullable: false),
                    ValueTyp = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_PARAMETERDEFINITION", x => x.ID);
                });

            // Port action catalog; here Nr, not Name, is the unique identifier through
            // IX_TAB_PORTAKTIONDEFINITION_Nr, so two actions may share a Name but never a Nr.
            migrationBuilder.CreateTable(
                name: "TAB_PORTAKTIONDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Nr = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_PORTAKTIONDEFINITION", x => x.ID);
                });

            // Profile table; TAB_EINGANG and TAB_GERAET depend on it through
            // RefIdProfilTuercontroller, and their per-profile unique indexes make a profile the
            // scope within which input and device names are unique. IsStandard is a plain flag, so
            // nothing in the schema limits how many profiles have it set.
            migrationBuilder.CreateTable(
                name: "TAB_PROFIL_TUERCONTROLLER",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Bezeichnung = table.Column<string>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsStandard = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Bezeichnung is made unique later by its own index, not here.
                    table.PrimaryKey("PK_TAB_PROFIL_TUERCONTROLLER", x => x.ID);
                });

            // Standalone table with no foreign keys in or out, so its place in the creation order
            // does not matter. RsaKey is nullable, so a row may hold the IsRsaKeyUsed flag with no
            // key text.
            migrationBuilder.CreateTable(
                name: "TAB_VERSCHLUESSELUNG_RSA",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsRsaKeyUsed = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    RsaKey = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_VERSCHLUESSELUNG_RSA", x => x.ID);
                });

            // First table with a foreign key, so it comes after TAB_EINGANGDEFINITION; it is
            // itself a principal of TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION, which
            // therefore is created later.
            migrationBuilder.CreateTable(
                name: "TAB_PORTAKTIONSETDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Nr = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_PORTAKTIONSETDEFINITION", x => x.ID);
                    // Nr is unique only within one input definition: Nr 1 may appear once under
                    // input definition A and once under B, but a second Nr 1 under A is rejected.
                    // Because Nr leads this key, it does not serve lookups by
                    // RefIdEingangDefinition alone, which is why a separate index on that column
                    // is created near the end.
                    table.UniqueConstraint("AK_TAB_PORTAKTIONSETDEFINITION_Nr_RefIdEingangDefinition", x => new { x.Nr, x.RefIdEingangDefinition });
                    // Deleting an input definition deletes its port action sets and, through them,
                    // their rows in TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION.
                    table.ForeignKey(
                        name: "FK_TAB_PORTAKTIONSETDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Device definition; it must follow TAB_HARDWAREDEFINITION and precede
            // TAB_EINGANGGERAETEDEFINITION, TAB_GERAET and TAB_MODULPORTDEFINITION, which all
            // point to its ID.
            migrationBuilder.CreateTable(
                name: "TAB_GERAETEDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdHardwareDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    GeraeteTyp = table.Column<int>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Nr = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_GERAETEDEFINITION", x => x.ID);
                    // Cascade chain example: deleting a hardware definition removes its device
                    // definitions, then their TAB_GERAET, TAB_MODULPORTDEFINITION and
                    // TAB_EINGANGGERAETEDEFINITION rows, then the TAB_MODULPORTAKTIONDEFINITION
                    // rows of those ports, and finally every TAB_EINGANGPORTAKTION row pointing at
                    // any of them.
                    table.ForeignKey(
                        name: "FK_TAB_GERAETEDEFINITION_TAB_HARDWAREDEFINITION_RefIdHardwareDefinition",
                        column: x => x.RefIdHardwareDefinition,
                        principalTable: "TAB_HARDWAREDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Link table between input definitions and parameter definitions; both catalogs must
            // already exist.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGPARAMETERDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdParameterDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINGANGPARAMETERDEFINITION", x => x.ID);
                    // A parameter can be attached to an input definition only once. The key's
                    // leading column also covers lookups by RefIdEingangDefinition, which is why
                    // only RefIdParameterDefinition gets its own index below.
                    table.UniqueConstraint("AK_TAB_EINGANGPARAMETERDEFINITION_RefIdEingangDefinition_RefIdParameterDefinition", x => new { x.RefIdEingangDefinition, x.RefIdParameterDefinition });
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETERDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    // Removing a parameter definition drops its links here and, through the
                    // matching foreign key further down, its TAB_EINGANGPARAMETER rows.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETERDEFINITION_TAB_PARAMETERDEFINITION_RefIdParameterDefinition",
                        column: x => x.RefIdParameterDefinition,
                        principalTable: "TAB_PARAMETERDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Unlike the other tables, its constraints are supplied by
            // CreateEingangPortaktionDefinitionConstraints instead of an inline lambda. It must be
            // created before TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION and
            // TAB_EINGANGPORTAKTION, whose foreign keys target its ID. MinAnzahl, MaxAnzahl,
            // AutomappingAnzahl and Sortierung are non-null integers with no check constraint
            // relating them.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGPORTAKTIONDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdPortaktionDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    AutomappingAnzahl = table.Column<int>(type: "INTEGER", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    MaxAnzahl = table.Column<int>(type: "INTEGER", nullable: false),
                    MinAnzahl = table.Column<int>(type: "INTEGER", nullable: false),
                    Sortierung = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table => CreateEingangPortaktionDefinitionConstraints(table));

            // Per-profile input created from an input definition and the principal of
            // TAB_EINGANGPARAMETER and TAB_EINGANGPORTAKTION. Bezeichnung, Symbol and
            // RefTokenGlobalEingang are optional; Name is required and, by a later unique index,
            // unique within one profile.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANG",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdProfilTuercontroller = table.Column<Guid>(type: "TEXT", nullable: false),
                    Bezeichnung = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    RefTokenGlobalEingang = table.Column<string>(type: "TEXT", nullable: true),
                    Symbol = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINGANG", x => x.ID);
                    // Deleting an input definition removes every input created from it in all
                    // profiles, together with their parameter values and port actions.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANG_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a profile removes its inputs; together with the matching foreign
                    // key in TAB_GERAET this removes everything the profile owns.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANG_TAB_PROFIL_TUERCONTROLLER_RefIdProfilTuercontroller",
                        column: x => x.RefIdProfilTuercontroller,
                        principalTable: "TAB_PROFIL_TUERCONTROLLER",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Link between input definitions and device definitions. It declares no unique
            // constraint on the pair, so the same combination can be stored more than once; each
            // column gets a plain index later.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGGERAETEDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdGeraeteDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINGANGGERAETEDEFINITION", x => x.ID);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGGERAETEDEFINITION_TAB_EINGANGDEFINITION_RefIdEingangDefinition",
                        column: x => x.RefIdEingangDefinition,
                        principalTable: "TAB_EINGANGDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGGERAETEDEFINITION_TAB_GERAETEDEFINITION_RefIdGeraeteDefinition",
                        column: x => x.RefIdGeraeteDefinition,
                        principalTable: "TAB_GERAETEDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Device within a profile, typed by a device definition. Adresse and Name are
            // required, and two unique indexes later make each of them unique per profile.
            migrationBuilder.CreateTable(
                name: "TAB_GERAET",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdGeraeteDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdProfilTuercontroller = table.Column<Guid>(type: "TEXT", nullable: false),
                    Adresse = table.Column<string>(type: "TEXT", nullable: false),
                    Beschriftung = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Montageort = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_GERAET", x => x.ID);
                    // Deleting a device definition removes all devices of that type in every
                    // profile.
                    table.ForeignKey(
                        name: "FK_TAB_GERAET_TAB_GERAETEDEFINITION_RefIdGeraeteDefinition",
                        column: x => x.RefIdGeraeteDefinition,
                        principalTable: "TAB_GERAETEDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    // A TAB_EINGANGPORTAKTION row is reached by two cascade paths when a profile
                    // is deleted, through TAB_GERAET and through TAB_EINGANG; either path removes
                    // it.
                    table.ForeignKey(
                        name: "FK_TAB_GERAET_TAB_PROFIL_TUERCONTROLLER_RefIdProfilTuercontroller",
                        column: x => x.RefIdProfilTuercontroller,
                        principalTable: "TAB_PROFIL_TUERCONTROLLER",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Ports of a device definition. PortNr has no uniqueness constraint, so the schema
            // alone accepts repeated port numbers within one device definition.
            migrationBuilder.CreateTable(
                name: "TAB_MODULPORTDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdGeraeteDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    PortBeschreibung = table.Column<string>(type: "TEXT", nullable: true),
                    PortNr = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_MODULPORTDEFINITION", x => x.ID);
                    table.ForeignKey(
                        name: "FK_TAB_MODULPORTDEFINITION_TAB_GERAETEDEFINITION_RefIdGeraeteDefinition",
                        column: x => x.RefIdGeraeteDefinition,
                        principalTable: "TAB_GERAETEDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Join table between port action sets and input port action definitions; it depends on
            // TAB_PORTAKTIONSETDEFINITION and TAB_EINGANGPORTAKTIONDEFINITION, so it is placed
            // after both.
            migrationBuilder.CreateTable(
                name: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangPortaktionDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdPortaktionsetDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION", x => x.ID);
                    // An input port action definition can join a given set at most once; the key's
                    // leading column also serves lookups by RefIdEingangPortaktionDefinition, so
                    // only RefIdPortaktionsetDefinition gets an extra index.
                    table.UniqueConstraint("AK_TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION_RefIdEingangPortaktionDefinition_RefIdPortaktionsetDefinition", x => new { x.RefIdEingangPortaktionDefinition, x.RefIdPortaktionsetDefinition });
                    table.ForeignKey(
                        name: "FK_TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION_TAB_EINGANGPORTAKTIONDEFINITION_RefIdEingangPortaktionDefinition",
                        column: x => x.RefIdEingangPortaktionDefinition,
                        principalTable: "TAB_EINGANGPORTAKTIONDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION_TAB_PORTAKTIONSETDEFINITION_RefIdPortaktionsetDefinition",
                        column: x => x.RefIdPortaktionsetDefinition,
                        principalTable: "TAB_PORTAKTIONSETDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Holds a Value and IsActive flag per input and parameter definition; it references
            // TAB_EINGANG and so comes after it.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGPARAMETER",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingang = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdParameterDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    Value = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_EINGANGPARAMETER", x => x.ID);
                    // Deleting an input removes all of its parameter values.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETER_TAB_EINGANG_RefIdEingang",
                        column: x => x.RefIdEingang,
                        principalTable: "TAB_EINGANG",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPARAMETER_TAB_PARAMETERDEFINITION_RefIdParameterDefinition",
                        column: x => x.RefIdParameterDefinition,
                        principalTable: "TAB_PARAMETERDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Assigns port action definitions to module ports. DauerMin, DauerStandard, DauerMax
            // and DauerTyp are independent non-null integers; the schema does not relate them to
            // each other.
            migrationBuilder.CreateTable(
                name: "TAB_MODULPORTAKTIONDEFINITION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdModulPortDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdPortaktionDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    DauerMax = table.Column<int>(type: "INTEGER", nullable: false),
                    DauerMin = table.Column<int>(type: "INTEGER", nullable: false),
                    DauerStandard = table.Column<int>(type: "INTEGER", nullable: false),
                    DauerTyp = table.Column<int>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    ModulAktionTyp = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TAB_MODULPORTAKTIONDEFINITION", x => x.ID);
                    // One row per (module port, port action definition) pair; lookups by
                    // RefIdModulPortDefinition use this key, lookups by RefIdPortaktionDefinition
                    // use the index created later.
                    table.UniqueConstraint("AK_TAB_MODULPORTAKTIONDEFINITION_RefIdModulPortDefinition_RefIdPortaktionDefinition", x => new { x.RefIdModulPortDefinition, x.RefIdPortaktionDefinition });
                    table.ForeignKey(
                        name: "FK_TAB_MODULPORTAKTIONDEFINITION_TAB_MODULPORTDEFINITION_RefIdModulPortDefinition",
                        column: x => x.RefIdModulPortDefinition,
                        principalTable: "TAB_MODULPORTDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_MODULPORTAKTIONDEFINITION_TAB_PORTAKTIONDEFINITION_RefIdPortaktionDefinition",
                        column: x => x.RefIdPortaktionDefinition,
                        principalTable: "TAB_PORTAKTIONDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Most dependent table, created last because it needs TAB_EINGANG,
            // TAB_EINGANGPORTAKTIONDEFINITION, TAB_GERAET and TAB_MODULPORTAKTIONDEFINITION. Dauer
            // is one required integer per row; nothing in the schema compares it with the Dauer
            // bounds of the referenced module port action definition.
            migrationBuilder.CreateTable(
                name: "TAB_EINGANGPORTAKTION",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingang = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdEingangPortaktionDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdGeraet = table.Column<Guid>(type: "TEXT", nullable: false),
                    RefIdModulPortaktionDefinition = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    Dauer = table.Column<int>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // All four foreign keys below cascade, so a row disappears as soon as any one
                    // of its four principals is deleted.
                    table.PrimaryKey("PK_TAB_EINGANGPORTAKTION", x => x.ID);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPORTAKTION_TAB_EINGANGPORTAKTIONDEFINITION_RefIdEingangPortaktionDefinition",
                        column: x => x.RefIdEingangPortaktionDefinition,
                        principalTable: "TAB_EINGANGPORTAKTIONDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPORTAKTION_TAB_EINGANG_RefIdEingang",
                        column: x => x.RefIdEingang,
                        principalTable: "TAB_EINGANG",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPORTAKTION_TAB_GERAET_RefIdGeraet",
                        column: x => x.RefIdGeraet,
                        principalTable: "TAB_GERAET",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                    // This path leads back to TAB_HARDWAREDEFINITION through module port action,
                    // module port and device definitions, so deleting hardware can remove port
                    // actions in every profile.
                    table.ForeignKey(
                        name: "FK_TAB_EINGANGPORTAKTION_TAB_MODULPORTAKTIONDEFINITION_RefIdModulPortaktionDefinition",
                        column: x => x.RefIdModulPortaktionDefinition,
                        principalTable: "TAB_MODULPORTAKTIONDEFINITION",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Cascade);
                });

            // A profile cannot hold two inputs with the same Name: Name X twice in profile P1
            // fails, X in P1 and X in P2 succeeds.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANG_Name_RefIdProfilTuercontroller",
                table: "TAB_EINGANG",
                columns: new[] { "Name", "RefIdProfilTuercontroller" },
                unique: true);

            // Non-unique composite index whose leading column covers the foreign key on
            // RefIdEingangDefinition, so no single-column index for that key is created.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANG_RefIdEingangDefinition_RefIdProfilTuercontroller",
                table: "TAB_EINGANG",
                columns: new[] { "RefIdEingangDefinition", "RefIdProfilTuercontroller" });

            // Needed for the profile foreign key, because RefIdProfilTuercontroller is the second
            // column in both composite indexes above and they do not serve lookups on it alone.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANG_RefIdProfilTuercontroller",
                table: "TAB_EINGANG",
                column: "RefIdProfilTuercontroller");

            // Input definition names are unique across the whole catalog, not per profile.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGDEFINITION_Name",
                table: "TAB_EINGANGDEFINITION",
                column: "Name",
                unique: true);

            // No key on the (input definition, device definition) pair exists, so each foreign key
            // column gets its own plain index.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGGERAETEDEFINITION_RefIdEingangDefinition",
                table: "TAB_EINGANGGERAETEDEFINITION",
                column: "RefIdEingangDefinition");

            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGGERAETEDEFINITION_RefIdGeraeteDefinition",
                table: "TAB_EINGANGGERAETEDEFINITION",
                column: "RefIdGeraeteDefinition");

            // Each input holds at most one value per parameter definition; this unique index also
            // covers the RefIdEingang foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPARAMETER_RefIdEingang_RefIdParameterDefinition",
                table: "TAB_EINGANGPARAMETER",
                columns: new[] { "RefIdEingang", "RefIdParameterDefinition" },
                unique: true);

            // Covers the parameter definition foreign key, which is the second column of the
            // unique index above and so not served by it.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPARAMETER_RefIdParameterDefinition",
                table: "TAB_EINGANGPARAMETER",
                column: "RefIdParameterDefinition");

            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPARAMETERDEFINITION_RefIdParameterDefinition",
                table: "TAB_EINGANGPARAMETERDEFINITION",
                column: "RefIdParameterDefinition");

            // Single-column index on RefIdEingang, since in the composite indexes below
            // RefIdEingang is not the leading column.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTION_RefIdEingang",
                table: "TAB_EINGANGPORTAKTION",
                column: "RefIdEingang");

            // Both composite indexes lead with RefIdEingangPortaktionDefinition, which covers that
            // foreign key; neither is unique, so repeated combinations are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTION_RefIdEingangPortaktionDefinition_RefIdEingang",
                table: "TAB_EINGANGPORTAKTION",
                columns: new[] { "RefIdEingangPortaktionDefinition", "RefIdEingang" });

            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTION_RefIdEingangPortaktionDefinition_RefIdGeraet",
                table: "TAB_EINGANGPORTAKTION",
                columns: new[] { "RefIdEingangPortaktionDefinition", "RefIdGeraet" });

            // Covers the device foreign key used when a device deletion cascades into this table.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTION_RefIdGeraet",
                table: "TAB_EINGANGPORTAKTION",
                column: "RefIdGeraet");

            // Covers the foreign key through which deleting a module port action definition
            // cascades into this table.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTION_RefIdModulPortaktionDefinition",
                table: "TAB_EINGANGPORTAKTION",
                column: "RefIdModulPortaktionDefinition");

            // Indexes the port action foreign key column of the table whose constraints
            // CreateEingangPortaktionDefinitionConstraints supplies.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_EINGANGPORTAKTIONDEFINITION_RefIdPortaktionDefinition",
                table: "TAB_EINGANGPORTAKTIONDEFINITION",
                column: "RefIdPortaktionDefinition");

            // Device addresses are unique within a profile: the same Adresse may appear in two
            // profiles but not twice in one.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAET_Adresse_RefIdProfilTuercontroller",
                table: "TAB_GERAET",
                columns: new[] { "Adresse", "RefIdProfilTuercontroller" },
                unique: true);

            // Device names follow the same per-profile rule as addresses, enforced by a separate
            // index so each column is unique on its own within a profile.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAET_Name_RefIdProfilTuercontroller",
                table: "TAB_GERAET",
                columns: new[] { "Name", "RefIdProfilTuercontroller" },
                unique: true);

            // Plain indexes for the two device foreign keys; the profile column is second in both
            // unique indexes above and cannot use them.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAET_RefIdGeraeteDefinition",
                table: "TAB_GERAET",
                column: "RefIdGeraeteDefinition");

            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAET_RefIdProfilTuercontroller",
                table: "TAB_GERAET",
                column: "RefIdProfilTuercontroller");

            // Device definition names are unique across the catalog.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAETEDEFINITION_Name",
                table: "TAB_GERAETEDEFINITION",
                column: "Name",
                unique: true);

            // Covers the hardware foreign key used by the cascade from TAB_HARDWAREDEFINITION.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_GERAETEDEFINITION_RefIdHardwareDefinition",
                table: "TAB_GERAETEDEFINITION",
                column: "RefIdHardwareDefinition");

            // Hardware definition names are unique across the catalog.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_HARDWAREDEFINITION_Name",
                table: "TAB_HARDWAREDEFINITION",
                column: "Name",
                unique: true);

            // RefIdPortaktionDefinition is the second column of the alternate key, so it needs its
            // own index.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_MODULPORTAKTIONDEFINITION_RefIdPortaktionDefinition",
                table: "TAB_MODULPORTAKTIONDEFINITION",
                column: "RefIdPortaktionDefinition");

            // The only index on TAB_MODULPORTDEFINITION besides its key; it serves the device
            // definition foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_MODULPORTDEFINITION_RefIdGeraeteDefinition",
                table: "TAB_MODULPORTDEFINITION",
                column: "RefIdGeraeteDefinition");

            // Name and Nr of a parameter definition are each unique on their own, not only as a
            // pair, hence two separate unique indexes.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_PARAMETERDEFINITION_Name",
                table: "TAB_PARAMETERDEFINITION",
                column: "Name",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_TAB_PARAMETERDEFINITION_Nr",
                table: "TAB_PARAMETERDEFINITION",
                column: "Nr",
                unique: true);

            // Only Nr is unique for port action definitions; Name has no index.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_PORTAKTIONDEFINITION_Nr",
                table: "TAB_PORTAKTIONDEFINITION",
                column: "Nr",
                unique: true);

            // Needed because RefIdEingangDefinition is the second column of
            // AK_TAB_PORTAKTIONSETDEFINITION_Nr_RefIdEingangDefinition and is not served by it.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_PORTAKTIONSETDEFINITION_RefIdEingangDefinition",
                table: "TAB_PORTAKTIONSETDEFINITION",
                column: "RefIdEingangDefinition");

            // Same reason as above: RefIdPortaktionsetDefinition is the second column of this
            // table's alternate key.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION_RefIdPortaktionsetDefinition",
                table: "TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION",
                column: "RefIdPortaktionsetDefinition");

            // Profile Bezeichnung is unique across all profiles, so no two profiles can share a
            // designation.
            migrationBuilder.CreateIndex(
                name: "IX_TAB_PROFIL_TUERCONTROLLER_Bezeichnung",
                table: "TAB_PROFIL_TUERCONTROLLER",
                column: "Bezeichnung",
                unique: true);
        }
    }
}
