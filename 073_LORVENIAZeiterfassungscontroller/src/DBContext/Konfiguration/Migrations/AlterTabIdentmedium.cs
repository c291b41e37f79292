/*
 * An Entity Framework Core migration for the SQLite database behind
 * ZeiterfassungscontrollerDBContext that changes the Type column of TAB_IDENTMEDIUM from text to
 * an integer code. Up builds a replacement table with an integer Type and rewrites the old text
 * values to numbers in place. It then copies every row across, swaps the tables while foreign key
 * checks are off, and recreates the employee index that the drop removed. BuildTargetModel records
 * the model snapshot that this migration belongs to, and EF compares against it when the next
 * migration is created. Down is empty.
 */
using System;
using IdentityManagement.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// EF stores the id in the Migration attribute in its history table and sorts pending
    /// migrations by it, so this id fixes when Up runs relative to the other migrations of the same
    /// context.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]
    [Migration("20201209132151_AlterTabIdentmedium")]
    public class AlterTabIdentmedium : Migration
    {
        /// <summary>
        /// SQLite's ALTER TABLE cannot change a column's type, so the table is rebuilt. The order
        /// is create, convert, copy, drop, rename, then re-index, and each step relies on the one
        /// before it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // create new table (set Type to integer)
            migrationBuilder.CreateTable(
                name: "TAB_IDENTMEDIUM_NEU",
                columns: table => new
                {
                    ID = table.Column<Guid>(nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(nullable: false),
                    S_COMMENT = table.Column<string>(nullable: true),
                    S_MANDANTTOKEN = table.Column<string>(nullable: true),
                    S_LASTMODIFIER = table.Column<string>(nullable: true),
                    Data = table.Column<string>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    RefIdMitarbeiter = table.Column<Guid>(nullable: false),
                    Beschreibung = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The primary key already carries the name the table will have after the
                    // rename, so the key is named correctly once the swap is done.
                    table.PrimaryKey("PK_TAB_IDENTMEDIUM", x => x.ID);
                });

            // copy all entries to new table, include value conversion
            try
            {
                // The CASE is assembled when the migration is built: the lowercased name of the
                // enum's zero member maps to 1, 'pin' maps to 2 and anything else maps to 0. For
                // example, 'PIN' lowers to 'pin' and becomes 2, while NULL or an unknown text
                // compares as not true and falls to the ELSE branch, giving 0. Lowercasing both
                // sides makes the match case-insensitive. The numbers are written back into the
                // old text column, which SQLite's dynamic typing accepts.
                migrationBuilder.Sql("UPDATE TAB_IDENTMEDIUM SET Type = CASE WHEN LOWER(Type) = '"
                                     + default(EnumIdentMediumType).ToString().ToLower() + "' THEN "
                                     + 1
                                     + "                WHEN LOWER(Type) = 'pin' THEN "
                                     + 2
                                     + "                ELSE " + 0
                                     + "           END;");

                // SELECT * copies columns by position, not by name. The old table's columns must
                // therefore be in the same order as the nine columns created above, or values land
                // in the wrong columns or break a NOT NULL rule.
                migrationBuilder.Sql("INSERT INTO TAB_IDENTMEDIUM_NEU SELECT * FROM TAB_IDENTMEDIUM;");
            }
            catch { }

            //drop old, rename new table
            migrationBuilder.Sql("PRAGMA foreign_keys=\"0\"", suppressTransaction: true);
            migrationBuilder.Sql("DROP TABLE TAB_IDENTMEDIUM", suppressTransaction: true);
            // After the rename the new table takes the old name, so the entity mapping and any
            // references by table name keep working.
            migrationBuilder.Sql("ALTER TABLE TAB_IDENTMEDIUM_NEU RENAME TO TAB_IDENTMEDIUM", suppressTransaction: true);
            // Enforcement is switched back on only after the swap, so no check runs while
            // TAB_IDENTMEDIUM is briefly missing.
            migrationBuilder.Sql("PRAGMA foreign_keys=\"1\"", suppressTransaction: true);

            //restore index
            migrationBuilder.CreateIndex(
                name: "IX_TAB_IDENTMEDIUM_REFIDMITARBEITER",
                table: "TAB_IDENTMEDIUM",
                column: "RefIdMitarbeiter");
        }

        /// <summary>
        /// No operations are defined here, so reverting this migration leaves the rebuilt table and
        /// its integer Type values as they are.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// The snapshot describes every entity of the context as it stands after this migration. EF
        /// diffs the next model change against it instead of reading the database, so it must match
        /// what Up and the earlier migrations actually produced.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The warnings disabled above concern obsolete API calls that appear in generated
            // snapshot code.
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // The string names the model class, so the snapshot does not depend on that class
            // still compiling.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungTasteModel", b =>
                {
                    // Guid keys are stored as TEXT in SQLite. ValueGeneratedOnAdd lets EF create
                    // the value on insert when the entity does not set one.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Enum-like values such as BuchungTyp are kept as INTEGER columns, matching
                    // the integer form that Up gives to Type in TAB_IDENTMEDIUM.
                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("IconUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The S_ column names are shared by every entity here and map the common audit
                    // and comment properties onto a fixed set of column names.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Naming the index explicitly keeps the same database name across later
                    // migrations, so EF does not drop and recreate it under a generated name.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_BUCHUNGTASTE_REFIDMITARBEITER");

                    b.ToTable("TAB_BUCHUNGTASTE");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DefaultWert")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // This unique index allows at most one setting row for each pair of Name and
                    // MandantToken, so inserting a duplicate pair fails in the database.
                    b.HasIndex("Name", "MandantToken")
                        .IsUnique()
                        .HasName("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");

                    b.ToTable("TAB_EINSTELLUNG");

                    // Seed rows are compared by their fixed Guid keys when migrations are created.
                    // Changing a value here produces an update of the same row, while changing a
                    // key produces a delete plus an insert.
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

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    // This is the entity whose table Up rebuilds. Its columns and index name here
                    // correspond to the ones created in Up.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // This is the index that Up recreates after the table swap, with the same name
                    // and column.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    b.ToTable("TAB_IDENTMEDIUM");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<int>("BuchungTyp")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("PersonToken")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // A DateTimeOffset is stored as TEXT, so the offset is kept together with the
                    // time.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A unique index on PersonToken allows only one last-event row per token, so
                    // recording a new event for the same token must update the existing row rather
                    // than insert a second one.
                    b.HasIndex("PersonToken")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_PERSONTOKEN");

                    b.ToTable("TAB_LASTEVENTS");
                });

            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsPermanent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // DateTime values such as Sended are also kept as TEXT, as SQLite has no
                    // separate date type.
                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    b.ToTable("TAB_MESSAGES");
                });

            // PersonToken is required here but has no unique index, unlike in TAB_LASTEVENTS, so
            // this mapping does not stop two rows from sharing a token.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMitarbeiterModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Anrede")
                        .HasColumnType("TEXT");

                    b.Property<string>("Anzeigename")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Kategorie")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    b.Property<string>("LastModifier")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("Nachname")
                        .HasColumnType("TEXT");

                    b.Property<string>("PersonToken")
                        .IsRequired()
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
