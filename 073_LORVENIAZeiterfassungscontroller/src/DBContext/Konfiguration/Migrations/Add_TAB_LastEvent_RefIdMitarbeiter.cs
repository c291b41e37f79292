/*
 * An Entity Framework Core migration that rebuilds the SQLite table TAB_LASTEVENTS and then makes
 * RefIdMitarbeiter unique in it. Up first creates the replacement table under a temporary name,
 * then drops the old table and renames the new one while foreign-key enforcement is switched off,
 * and finally adds the unique index under the final table name. Rows in the dropped table are not
 * copied, so the rebuilt table starts empty. Down is empty. BuildTargetModel records the whole
 * model as it stands after this step, which EF compares against when it scaffolds the next
 * migration.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;

#nullable disable

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// The attributes tie the migration to ZeiterfassungscontrollerDBContext and give its
    /// identifier; EF sorts migrations by this string, so the leading timestamp decides where it
    /// runs relative to the others.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20201210090212_Add_TAB_LastEvent_RefIdMitarbeiter")]
    public class Add_TAB_LastEvent_RefIdMitarbeiter : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table is built under a temporary name so that it can sit beside the existing
            // TAB_LASTEVENTS until that one is dropped; the column list matches the
            // DBLastEventModel entry in BuildTargetModel below.
            migrationBuilder.CreateTable(
                name: "TAB_LASTEVENTS_NEU",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    RefIdMitarbeiter = table.Column<Guid>(nullable: false),
                    Zeitstempel = table.Column<DateTimeOffset>(nullable: false),
                    BuchungTyp = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The key constraint already carries the final table's name, so nothing has to
                    // be renamed after the table itself is renamed.
                    table.PrimaryKey("PK_TAB_LASTEVENTS", x => x.ID);
                });

            migrationBuilder.Sql("PRAGMA foreign_keys=\"0\"", true);
            // Drops the old table together with its rows and indexes; from here until the rename,
            // no table named TAB_LASTEVENTS exists.
            migrationBuilder.Sql("DROP TABLE TAB_LASTEVENTS", true);
            // After this rename, the table created above takes over the name that the entity maps
            // to.
            migrationBuilder.Sql("ALTER TABLE TAB_LASTEVENTS_NEU RENAME TO TAB_LASTEVENTS", true);
            // Turns enforcement back on for later statements; skipping it would leave foreign keys
            // unchecked on this connection.
            migrationBuilder.Sql("PRAGMA foreign_keys=\"1\"", true);

            // Because the table was just recreated with no rows, building the unique index cannot
            // fail on duplicates. From now on, a second row with the same RefIdMitarbeiter is
            // rejected, so each employee has at most one row here.
            migrationBuilder.CreateIndex(
                name: "UQ_TAB_LASTEVENTS_REFIDMITARBEITER",
                table: "TAB_LASTEVENTS",
                column: "RefIdMitarbeiter",
                unique: true);
        }

        /// <summary>
        /// Reverting past this migration runs no statements, so the rebuilt table and its unique
        /// index stay as they are.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// This is a snapshot of the model after the migration, not schema that is executed; each
        /// entity lists its columns, keys, indexes and table name in the form EF used when it
        /// generated the migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // Guid, DateTime and DateTimeOffset properties are stored as TEXT and int and bool as
            // INTEGER, because those are the SQLite column types used throughout this model.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungTasteModel", b =>
                {
                    // With ValueGeneratedOnAdd on a Guid key, EF creates the Id on the client when
                    // the entity is added, unless one is already set.
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("IconUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index is not unique, so one RefIdMitarbeiter can own many booking
                    // buttons; it only speeds up lookups by employee.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_BUCHUNGTASTE_REFIDMITARBEITER");

                    b.ToTable("TAB_BUCHUNGTASTE");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The index is unique over the pair, but SQLite treats NULLs as distinct
                    // inside unique indexes. Two rows named BookingWildcard that both have a null
                    // MandantToken therefore do not collide; only rows with the same non-null
                    // token do.
                    b.HasIndex("Name", "MandantToken")
                        .IsUnique()
                        .HasName("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");

                    b.ToTable("TAB_EINSTELLUNG");

                    // Seed rows are matched by their fixed Id. If a value here changes, EF
                    // generates an update for that row in the next migration rather than a new
                    // insert. Neither row sets MandantToken, Wert or DefaultWert, so these columns
                    // are null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("6bf43401-ca33-4f51-be15-9d1adbc4863b"),
                            DefaultIsEnabled = false,
                            IsEnabled = false,
                            LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingWildcard"
                        },
                        new
                        {
                            Id = new Guid("d425ec8b-a885-4945-98d8-0dd09082821b"),
                            DefaultIsEnabled = true,
                            IsEnabled = true,
                            LastChange = new DateTime(2020, 3, 2, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "BookingRepeatedWarning"
                        });
                });

            // Data is the only required string column besides the key columns. Type is stored as
            // an integer, and RefIdMitarbeiter has a non-unique index, so one employee can have
            // several identification media.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // This entry has to match what Up builds: the same columns and a unique
            // RefIdMitarbeiter index under the same name. If the two drift apart, the next
            // scaffolded migration will try to reconcile them.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The name and uniqueness here repeat the CreateIndex call in Up, so EF sees
                    // no difference and plans no extra step.
                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBEITER");

                    b.ToTable("TAB_LASTEVENTS");
                });

            // Unlike Identmedium, Type here is a required string rather than an integer. Message
            // is also required, and Sended is a non-nullable DateTime stored as TEXT.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsPermanent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The index is non-unique, so many messages can belong to one employee.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // Apart from the key, IsActive and LastChange are the only columns that cannot be
            // null. No string column is marked required, and no index is defined besides the
            // primary key.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Anrede")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anzeigename")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnName("S_COMMENT")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Kategorie")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnName("S_LASTCHANGE")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastModifier")
                        .HasColumnName("S_LASTMODIFIER")
                        .HasColumnType("TEXT");

                    b.Property<string>("MandantToken")
                        .HasColumnName("S_MANDANTTOKEN")
                        .HasColumnType("TEXT");

                    b.Property<string>("Nachname")
                        .HasColumnType("TEXT");

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT");

                    b.Property<string>("Personalnummer")
                        .HasColumnType("TEXT");

                    b.Property<string>("Titel")
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_MITARBEITER");
                });
#pragma warning restore 612, 618
        }
    }
}
