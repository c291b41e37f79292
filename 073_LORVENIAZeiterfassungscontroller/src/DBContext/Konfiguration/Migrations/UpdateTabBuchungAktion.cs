/*
 * Replaces the eight seed rows of TAB_BUCHUNGAKTIONEN with eight new rows, and reverses that on
 * rollback. Each new row keeps the Name, Kategorie and Type of an old row but has a new ID and a
 * prefixed IconId, and two rows also get a new AnzeigeName and sort position. Up deletes the old
 * keys and inserts the new rows. Down deletes the new keys and inserts the old rows again with
 * their former values. BuildTargetModel records the whole context model as it stands after Up, and
 * the tooling diffs the next migration against it. No table's schema is changed here.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Migrations
{
    /// <summary>
    /// Binds this migration to ZeiterfassungscontrollerDBContext, so the migrations tooling lists
    /// and applies it only for that context. The identifier in the Migration attribute below places
    /// it in the ordered migration history.
    /// </summary>
    [DbContext(typeof(ZeiterfassungscontrollerDBContext))]

    [Migration("20210201094459_UpdateTabBuchungAktion")]
    public class UpdateTabBuchungAktion : Migration
    {
        /// <summary>
        /// Deletes all eight old rows first, then inserts eight rows under fresh IDs rather than
        /// calling UpdateData on the old ones, so every row's primary key changes. Rows are matched
        /// between Up and Down by their Type value, which is distinct for each of the eight rows.
        /// Any value stored elsewhere that equals an old ID, for example in RefIdBuchungAktion,
        /// matches no row in this table after Up.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the old "Dienstgang Ende" row (Type "4"). Down inserts it again under this
            // same ID.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("0cf76724-9c0e-4c11-a1a4-7c0675d4cda1"));

            // Removes the old "Pausenende" row (Type "32"). Its replacement is the row with ID
            // f3d173e6.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("1f1f5307-2e23-41a7-a0af-b918c311f2ca"));

            // Removes the old "F2" row (Type "128"), whose IconId was the bare "Ende".
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("2237fed7-7912-46f7-9eb7-1e94c0a78c33"));

            // Removes the old "F1" row (Type "64"), whose IconId was the bare "Beginn".
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("499bb7f1-c380-45e9-b3a8-4152eca5f3e6"));

            // Removes the old "Kommen" row (Type "1"). Its replacement is the row with ID
            // fac29c6d.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7510b3d6-5690-4f1d-ad2b-1f797eeaa072"));

            // Removes the old "Dienstgang Beginn" row (Type "8"), which sat at Sortierung 5 in
            // column 1.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("9a6a5a7b-9b53-4f9e-8301-86285aa52a59"));

            // Removes the old "Pausenbeginn" row (Type "16"). Its replacement is the row with ID
            // 95d85945.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("b489b867-c220-4a50-bcaf-140efef7f81a"));

            // Removes the old "Gehen" row (Type "2"), the last of the eight deletes. All old keys
            // are gone before the first insert runs.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("c18a95af-3f0c-4040-8760-f4b82c2b8fe5"));

            // New "Kommen" row. Only IconId differs from the old row, "Kommen" becoming
            // "action_kommen". Its position follows the rule used by all eight rows, Sortierung =
            // (SortierungZeile − 1) × 2 + SortierungSpalte, here (1 − 1) × 2 + 1 = 1. S_COMMENT
            // and S_MANDANTTOKEN stay null, as in every insert here.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("fac29c6d-6fca-4a41-b66b-e2b4fd6b216a"), "Kommen", null, "action_kommen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // New "Gehen" row, the second cell of row 1: (1 − 1) × 2 + 2 = 2. Only IconId changes,
            // to "action_gehen".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("cbc3b259-e13d-428c-b5b9-75745eafdbfc"), "Gehen", null, "action_gehen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // New "Pausenbeginn" row in row 2, column 1: (2 − 1) × 2 + 1 = 3. IconId becomes
            // "action_pause_beginn", and Kategorie stays "Pause".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("95d85945-7b19-4acb-93d4-73661ecbc5ae"), "Pausenbeginn", null, "action_pause_beginn", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // New "Pausenende" row in row 2, column 2, giving Sortierung 4. Only IconId changes,
            // to "action_pause_ende".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("f3d173e6-dde1-40a2-8f5d-24714696c924"), "Pausenende", null, "action_pause_ende", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            // New row for Type "8". Its AnzeigeName shortens from "Dienstgang Beginn" to
            // "Dienstbeginn", while Name keeps "Dienstgang Beginn". It also moves from column 1 to
            // column 2 of row 3, so Sortierung goes from 5 to (3 − 1) × 2 + 2 = 6.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("f950f8ba-5e77-4bd1-82b9-f516bef54a9e"), "Dienstbeginn", null, "action_dienstgang_beginn", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 6, 2, 3, "8" });

            // New row for Type "4", the counterpart of the previous insert. AnzeigeName becomes
            // "Dienstende", Name stays "Dienstgang Ende", and the row moves from column 2 to
            // column 1. Sortierung therefore drops from 6 to (3 − 1) × 2 + 1 = 5, and the two
            // Dienstgang rows swap places.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("99dcc4bb-ef56-4665-9248-7b81ce4b70f7"), "Dienstende", null, "action_dienstgang_ende", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 5, 1, 3, "4" });

            // New "F1" row in row 4, column 1, giving Sortierung 7. IconId changes from "Beginn"
            // to "action_beginn". Kategorie stays "Bereitschaft".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("d97cf855-8b3e-420f-9358-a856be679684"), "F1", null, "action_beginn", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F1", 7, 1, 4, "64" });

            // New "F2" row in row 4, column 2: (4 − 1) × 2 + 2 = 8, the highest Sortierung of the
            // set. IconId changes from "Ende" to "action_ende".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7d930e7f-794e-4f80-84ad-c4c411f87137"), "F2", null, "action_ende", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F2", 8, 2, 4, "128" });
        }

        /// <summary>
        /// Undoes Up by deleting the eight IDs that Up inserted, then inserting the old rows with
        /// their old IDs and values. It assumes the table holds the rows Up wrote. Rows changed
        /// after Up keep their changes until they are deleted here, because the deletes match on ID
        /// only.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the "F2" row (Type "128") that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("7d930e7f-794e-4f80-84ad-c4c411f87137"));

            // Removes the "Pausenbeginn" row (Type "16") that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("95d85945-7b19-4acb-93d4-73661ecbc5ae"));

            // Removes the "Dienstende" row (Type "4"), which Up had placed at Sortierung 5.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("99dcc4bb-ef56-4665-9248-7b81ce4b70f7"));

            // Removes the "Gehen" row (Type "2") that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("cbc3b259-e13d-428c-b5b9-75745eafdbfc"));

            // Removes the "F1" row (Type "64") that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("d97cf855-8b3e-420f-9358-a856be679684"));

            // Removes the "Pausenende" row (Type "32") that Up inserted.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("f3d173e6-dde1-40a2-8f5d-24714696c924"));

            // Removes the "Dienstbeginn" row (Type "8"), which Up had placed at Sortierung 6.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("f950f8ba-5e77-4bd1-82b9-f516bef54a9e"));

            // Removes the "Kommen" row (Type "1"), the last of Up's eight keys. The table is now
            // clear of them before the old rows come back.
            migrationBuilder.DeleteData(
                table: "TAB_BUCHUNGAKTIONEN",
                keyColumn: "ID",
                keyValue: new Guid("fac29c6d-6fca-4a41-b66b-e2b4fd6b216a"));

            // Restores the old "Kommen" row, whose IconId is the bare name without the "action_"
            // prefix.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("7510b3d6-5690-4f1d-ad2b-1f797eeaa072"), "Kommen", null, "Kommen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Kommen", 1, 1, 1, "1" });

            // Restores the old "Gehen" row at row 1, column 2.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("c18a95af-3f0c-4040-8760-f4b82c2b8fe5"), "Gehen", null, "Gehen", "KommenGehen", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Gehen", 2, 2, 1, "2" });

            // Restores the old "Pausenbeginn" row, with IconId equal to its Name.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("b489b867-c220-4a50-bcaf-140efef7f81a"), "Pausenbeginn", null, "Pausenbeginn", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenbeginn", 3, 1, 2, "16" });

            // Restores the old "Pausenende" row at Sortierung 4.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("1f1f5307-2e23-41a7-a0af-b918c311f2ca"), "Pausenende", null, "Pausenende", "Pause", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Pausenende", 4, 2, 2, "32" });

            // Restores the old Type "8" row. AnzeigeName is again "Dienstgang Beginn", and it sits
            // in column 1 with Sortierung (3 − 1) × 2 + 1 = 5, while its IconId stays
            // "Dienstbeginn".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("9a6a5a7b-9b53-4f9e-8301-86285aa52a59"), "Dienstgang Beginn", null, "Dienstbeginn", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Beginn", 5, 1, 3, "8" });

            // Restores the old Type "4" row in column 2 with Sortierung 6, which undoes the swap
            // Up made between the two Dienstgang rows.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("0cf76724-9c0e-4c11-a1a4-7c0675d4cda1"), "Dienstgang Ende", null, "Dienstende", "Dienstgang", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "Dienstgang Ende", 6, 2, 3, "4" });

            // Restores the old "F1" row with IconId "Beginn".
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("499bb7f1-c380-45e9-b3a8-4152eca5f3e6"), "F1", null, "Beginn", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F1", 7, 1, 4, "64" });

            // Restores the old "F2" row with IconId "Ende", completing the set of eight.
            migrationBuilder.InsertData(
                table: "TAB_BUCHUNGAKTIONEN",
                columns: new[] { "ID", "AnzeigeName", "S_COMMENT", "IconId", "Kategorie", "S_LASTCHANGE", "S_LASTMODIFIER", "S_MANDANTTOKEN", "Name", "Sortierung", "SortierungSpalte", "SortierungZeile", "Type" },
                values: new object[] { new Guid("2237fed7-7912-46f7-9eb7-1e94c0a78c33"), "F2", null, "Ende", "Bereitschaft", new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified), "Initial", null, "F2", 8, 2, 4, "128" });
        }

        /// <summary>
        /// Snapshot of the model that EF Core compares against when the next migration is
        /// generated. The seed values recorded here for TAB_BUCHUNGAKTIONEN are the rows Up writes,
        /// which the next migration diffs against.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.9");

            // The eight seed rows below carry the IDs and values inserted by Up. If this model and
            // the database disagree, a later generated migration emits UpdateData for the
            // differing columns.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungAktionModel", b =>
                {
                    // Guid key marked ValueGeneratedOnAdd, so EF Core supplies a value when an
                    // entity is added without one. The seed rows below still set Id explicitly,
                    // because HasData needs fixed keys to tell rows apart across migrations.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // AnzeigeName, Kategorie, Name and Type are the required columns of this
                    // table, and each insert in Up and Down supplies all four.
                    b.Property<string>("AnzeigeName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // The optional S_-prefixed columns (S_COMMENT, S_LASTMODIFIER, S_MANDANTTOKEN)
                    // recur with the same names in every entity of this model. The seeds set only
                    // S_LASTMODIFIER, to "Initial".
                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IconId is optional. It is the column whose values this migration changes in
                    // all eight rows.
                    b.Property<string>("IconId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Kategorie")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // DateTime held in a TEXT column. The seeds use DateTimeKind.Unspecified, so
                    // no time zone or offset is stored with the value.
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

                    // Sortierung is the overall order. In the seeds it always equals
                    // (SortierungZeile − 1) × 2 + SortierungSpalte; for example, Pausenende at row
                    // 2, column 2 gives 1 × 2 + 2 = 4.
                    b.Property<int>("Sortierung")
                        .HasColumnType("INTEGER");

                    // Column index within a row. In the seed data it is only 1 or 2, and each
                    // category's pair fills both.
                    b.Property<int>("SortierungSpalte")
                        .HasColumnType("INTEGER");

                    // Row index. In the seeds it runs from 1 to 4, one row per Kategorie:
                    // KommenGehen, Pause, Dienstgang and Bereitschaft.
                    b.Property<int>("SortierungZeile")
                        .HasColumnType("INTEGER");

                    // Type is required and typed as a string, though every seeded value is a
                    // decimal number as text. The eight seed values are all different.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id alone forms the key. No unique index on Name or Type is declared, so
                    // uniqueness of those values rests on the seed data alone.
                    b.HasKey("Id");

                    // Maps the entity to TAB_BUCHUNGAKTIONEN, the only table whose rows Up and
                    // Down change.
                    b.ToTable("TAB_BUCHUNGAKTIONEN");

                    // Anonymous objects matched to the entity's properties by name. Properties
                    // left out, Comment and MandantToken, are null, which matches the null
                    // S_COMMENT and S_MANDANTTOKEN values that Up inserts.
                    b.HasData(
                        new
                        {
                            Id = new Guid("fac29c6d-6fca-4a41-b66b-e2b4fd6b216a"),
                            AnzeigeName = "Kommen",
                            IconId = "action_kommen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Kommen",
                            Sortierung = 1,
                            SortierungSpalte = 1,
                            SortierungZeile = 1,
                            Type = "1"
                        },
                        new
                        {
                            Id = new Guid("cbc3b259-e13d-428c-b5b9-75745eafdbfc"),
                            AnzeigeName = "Gehen",
                            IconId = "action_gehen",
                            Kategorie = "KommenGehen",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Gehen",
                            Sortierung = 2,
                            SortierungSpalte = 2,
                            SortierungZeile = 1,
                            Type = "2"
                        },
                        new
                        {
                            Id = new Guid("95d85945-7b19-4acb-93d4-73661ecbc5ae"),
                            AnzeigeName = "Pausenbeginn",
                            IconId = "action_pause_beginn",
                            Kategorie = "Pause",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenbeginn",
                            Sortierung = 3,
                            SortierungSpalte = 1,
                            SortierungZeile = 2,
                            Type = "16"
                        },
                        new
                        {
                            Id = new Guid("f3d173e6-dde1-40a2-8f5d-24714696c924"),
                            AnzeigeName = "Pausenende",
                            IconId = "action_pause_ende",
                            Kategorie = "Pause",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Pausenende",
                            Sortierung = 4,
                            SortierungSpalte = 2,
                            SortierungZeile = 2,
                            Type = "32"
                        },
                        new
                        {
                            Id = new Guid("f950f8ba-5e77-4bd1-82b9-f516bef54a9e"),
                            AnzeigeName = "Dienstbeginn",
                            IconId = "action_dienstgang_beginn",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Beginn",
                            Sortierung = 6,
                            SortierungSpalte = 2,
                            SortierungZeile = 3,
                            Type = "8"
                        },
                        new
                        {
                            Id = new Guid("99dcc4bb-ef56-4665-9248-7b81ce4b70f7"),
                            AnzeigeName = "Dienstende",
                            IconId = "action_dienstgang_ende",
                            Kategorie = "Dienstgang",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "Dienstgang Ende",
                            Sortierung = 5,
                            SortierungSpalte = 1,
                            SortierungZeile = 3,
                            Type = "4"
                        },
                        new
                        {
                            Id = new Guid("d97cf855-8b3e-420f-9358-a856be679684"),
                            AnzeigeName = "F1",
                            IconId = "action_beginn",
                            Kategorie = "Bereitschaft",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "F1",
                            Sortierung = 7,
                            SortierungSpalte = 1,
                            SortierungZeile = 4,
                            Type = "64"
                        },
                        new
                        {
                            Id = new Guid("7d930e7f-794e-4f80-84ad-c4c411f87137"),
                            AnzeigeName = "F2",
                            IconId = "action_ende",
                            Kategorie = "Bereitschaft",
                            LastChange = new DateTime(2021, 1, 5, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            LastModifier = "Initial",
                            Name = "F2",
                            Sortierung = 8,
                            SortierungSpalte = 2,
                            SortierungZeile = 4,
                            Type = "128"
                        });
                });

            // Entity for TAB_BUCHUNGVALUES. It has no seed rows and declares no index, so every
            // lookup by column other than ID runs without index support.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBBuchungValueModel", b =>
                {
                    // Same key pattern as the other entities: a Guid in a TEXT column named ID.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // DefaultValue, Name and Use are required. InputControl and the S_ columns may
                    // be null.
                    b.Property<string>("DefaultValue")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InputControl")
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Holds a Guid that refers to a row by value. No relationship, navigation or
                    // index is declared for it in this model, so nothing here ties it to
                    // TAB_BUCHUNGAKTIONEN.ID.
                    b.Property<Guid>("RefIdBuchungAktion")
                        .HasColumnType("TEXT");

                    b.Property<string>("Use")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Keyed on Id only. Any number of rows may share a RefIdBuchungAktion value.
                    b.HasKey("Id");

                    // Maps the entity to TAB_BUCHUNGVALUES. No HasData call follows, so migrations
                    // insert no rows into this table.
                    b.ToTable("TAB_BUCHUNGVALUES");
                });

            // Entity for TAB_EINSTELLUNG. Two rows are seeded, and Name and MandantToken together
            // form a unique index.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBEinstellungModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Both bool columns, DefaultIsEnabled and IsEnabled, are stored as INTEGER, so
                    // each row holds a default flag beside the current one.
                    b.Property<bool>("DefaultIsEnabled")
                        .HasColumnType("INTEGER");

                    // DefaultWert and Wert are optional text, and both seed rows leave them null.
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

                    // Name is required, which also keeps one part of the unique index below from
                    // ever being null.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Wert")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unique on the pair of Name and MandantToken, so two rows may share a Name if
                    // their MandantToken values differ. The name given here is the index name used
                    // in the database.
                    b.HasIndex("Name", "MandantToken")
                        .IsUnique()
                        .HasName("UQ_TAB_EINSTELLUNG_NAME_MANDANTTOKEN");

                    // Maps the entity to TAB_EINSTELLUNG.
                    b.ToTable("TAB_EINSTELLUNG");

                    // Seeds two settings with the same LastChange and LastModifier. In each one
                    // IsEnabled equals DefaultIsEnabled: false for "BookingWildcard" and true for
                    // "BookingRepeatedWarning".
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

            // Entity for TAB_IDENTMEDIUM. Each row carries required Data, an integer Type and a
            // RefIdMitarbeiter value.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBIdentmediumModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("TEXT");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // Data is the only required text column of this entity. Beschreibung and the
                    // S_ columns may be null.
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

                    // Guid reference stored as TEXT. No relationship to TAB_MITARBEITER is
                    // declared here, only the index below.
                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // Type here is an int in an INTEGER column, unlike the string Type of
                    // TAB_BUCHUNGAKTIONEN.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Non-unique index, so one RefIdMitarbeiter value can appear in several
                    // TAB_IDENTMEDIUM rows while lookups by it stay indexed.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");

                    // Maps the entity to TAB_IDENTMEDIUM.
                    b.ToTable("TAB_IDENTMEDIUM");
                });

            // Entity for TAB_LASTEVENTS. Its unique index on RefIdMitarbeiter limits the table to
            // one row per value.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBLastEventModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // BuchungTyp is an int in an INTEGER column.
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

                    b.Property<Guid>("RefIdMitarbeiter")
                        .HasColumnType("TEXT");

                    // Zeitstempel is a DateTimeOffset stored as TEXT, so it keeps its offset,
                    // unlike the DateTime columns such as S_LASTCHANGE.
                    b.Property<DateTimeOffset>("Zeitstempel")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Unique index: the database rejects a second row with the same
                    // RefIdMitarbeiter. Code that records a newer event for an existing value has
                    // to update or replace the existing row rather than add another.
                    b.HasIndex("RefIdMitarbeiter")
                        .IsUnique()
                        .HasName("UQ_TAB_LASTEVENTS_REFIDMITARBITER");

                    // Maps the entity to TAB_LASTEVENTS.
                    b.ToTable("TAB_LASTEVENTS");
                });

            // Entity for TAB_MESSAGES. Message and Type are required, and rows are indexed by
            // RefIdMitarbeiter.
            modelBuilder.Entity("LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels.DBMessageModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    // IsPermanent is a bool stored as INTEGER.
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

                    // Sended is a DateTime in a TEXT column and is not nullable, so each row
                    // carries a value for it.
                    b.Property<DateTime>("Sended")
                        .HasColumnType("TEXT");

                    // Type here is a required string, like Type in TAB_BUCHUNGAKTIONEN.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Non-unique index, so several messages may share one RefIdMitarbeiter value.
                    b.HasIndex("RefIdMitarbeiter")
                        .HasName("IX_TAB_MESSAGES_REFIDMITARBEITER");

                    // Maps the entity to TAB_MESSAGES.
                    b.ToTable("TAB_MESSAGES");
                });

            // Entity for TAB_MITARBEITER. Apart from the key, no column is required and no index
            // is declared, so values such as Personalnummer or PersonToken are neither unique nor
            // indexed by this model.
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

                    // IsActive is the only non-nullable column besides the key and the
                    // S_LASTCHANGE timestamp, and it is stored as INTEGER.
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
                        .HasColumnType("TEXT");

                    b.Property<string>("Personalnummer")
                        .HasColumnType("TEXT");

                    b.Property<string>("Titel")
                        .HasColumnType("TEXT");

                    b.Property<string>("Vorname")
                        .HasColumnType("TEXT");

                    // Keyed on Id, the Guid that other tables hold in their RefIdMitarbeiter
                    // columns. No relationship to those columns is declared here.
                    b.HasKey("Id");

                    // Maps the entity to TAB_MITARBEITER, the last entity in this snapshot.
                    b.ToTable("TAB_MITARBEITER");
                });
#pragma warning restore 612, 618
        }
    }
}
