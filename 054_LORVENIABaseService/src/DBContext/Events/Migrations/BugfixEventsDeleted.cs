/*
 * Backfills the UTC sort column for soft-deleted event rows in three event tables and records the
 * resulting EF Core model. Up issues one SQL UPDATE per table. Each UPDATE copies DELETEDTIME into
 * SORTDELETEDTIMEUTC through SQLite's datetime() function, but only where the row is flagged
 * deleted, has a deletion time and has no sort value yet. Down does nothing, so reverting this
 * migration leaves the filled values in place. BuildTargetModel does not touch the database; it
 * describes the three entities as they look after this step, and EF Core compares against that
 * description when building later migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to the events context, so it runs only against
    /// that context's database. EF Core applies migrations in the order of their ID strings, so
    /// this ID must sort after whichever migration added SORTDELETEDTIMEUTC, because the UPDATEs
    /// fail if that column is missing.
    /// </summary>
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20260309072656_BugfixEventsDeleted")]
    public class BugfixEventsDeleted : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite's datetime() parses the stored DateTimeOffset text, applies its offset and
            // returns UTC text without fractional seconds. A value ending in 10:30:15.123+02:00
            // comes out as 08:30:15 on the same day. Text it cannot parse yields NULL, so such
            // rows keep a NULL sort value. The IS NULL test keeps existing values, so a second run
            // changes nothing. Passing false for suppressTransaction keeps the statement inside
            // the migration's transaction.
            migrationBuilder.Sql(
                @"UPDATE TAB_EVENTS_BUCHUNG SET SORTDELETEDTIMEUTC = datetime(deletedtime)
                    WHERE ISDELETED = 1 AND SORTDELETEDTIMEUTC IS NULL AND DELETEDTIME IS NOT NULL;", false);

            // Same backfill for TAB_EVENTS_TCEREIGNIS. The three statements are independent, so
            // their order does not matter, and a table with no matching rows is left unchanged.
            migrationBuilder.Sql(
                @"UPDATE TAB_EVENTS_TCEREIGNIS SET SORTDELETEDTIMEUTC = datetime(deletedtime)
                    WHERE ISDELETED = 1 AND SORTDELETEDTIMEUTC IS NULL AND DELETEDTIME IS NOT NULL;", false);

            // Same backfill for TAB_EVENTS_ENROLLFINGER, whose entity carries the same DELETEDTIME
            // and SORTDELETEDTIMEUTC columns, as the target model below shows.
            migrationBuilder.Sql(
                @"UPDATE TAB_EVENTS_ENROLLFINGER SET SORTDELETEDTIMEUTC = datetime(deletedtime)
                    WHERE ISDELETED = 1 AND SORTDELETEDTIMEUTC IS NULL AND DELETEDTIME IS NOT NULL;", false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.23");

            // Target shape of TAB_EVENTS_BUCHUNG. Every column is TEXT or INTEGER, matching SQLite
            // storage: Guid, DateTime and DateTimeOffset values are stored as text, and int and
            // bool values as integers.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventBuchungEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AnzeigeName")
                        .HasColumnType("TEXT")
                        .HasColumnName("ANZEIGENAME");

                    b.Property<int>("BuchungType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("BUCHUNGTYPE");

                    b.Property<string>("BuchungaktionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("BUCHUNGAKTIONNAME");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    // Nullable, so rows that were never deleted can leave it empty; the Up
                    // backfill skips rows where it is NULL.
                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<string>("Eingabeschritte")
                        .HasColumnType("TEXT")
                        .HasColumnName("EINGABESCHRITTE");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    b.Property<string>("IconId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ICONID");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    // The database default is false, stored as 0, and ValueGeneratedOnAdd lets the
                    // database supply it on insert. The Up statements select soft-deleted rows by
                    // testing ISDELETED = 1.
                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

                    // LastChange is a plain DateTime, unlike EventTime and DeletedTime, which keep
                    // an offset.
                    b.Property<DateTime>("LastChange")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTCHANGE");

                    // IsRequired makes S_LASTMODIFIER NOT NULL; every other string column in this
                    // entity accepts NULL.
                    b.Property<string>("LastModifier")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("S_LASTMODIFIER");

                    b.Property<string>("MandantToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_MANDANTTOKEN");

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    // DELETEDTIME keeps the offset it was recorded with, so its text does not sort
                    // chronologically when rows carry different offsets. This column holds the
                    // same instant normalised to UTC, which is the value the Up backfill writes.
                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    // A row inserted without a sort time gets DateTime.MinValue with Unspecified
                    // kind, so it orders before every real event time.
                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.Property<string>("Standort")
                        .HasColumnType("TEXT")
                        .HasColumnName("STANDORT");

                    // Id is the only key. As a Guid it is stored as TEXT, so keys compare as
                    // strings in SQL.
                    b.HasKey("Id");

                    // The null schema argument maps the entity to the bare table name, and the
                    // first UPDATE in Up refers to that same name.
                    b.ToTable("TAB_EVENTS_BUCHUNG", (string)null);
                });

            // Finger enrollment events share most columns with the booking table, including both
            // deletion columns and both sort columns.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventEnrollFingerEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    // Fingerprint data is held as a required Base64 string in a TEXT column, not
                    // as a blob.
                    b.Property<string>("FingerprintDataBase64")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("FINGERPRINTDATABASE64");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    // Version has no HasColumnName call, so its column keeps the property name
                    // Version as it stands, unlike the upper-case column names elsewhere.
                    b.Property<string>("Version")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TAB_EVENTS_ENROLLFINGER", (string)null);
                });

            // TCEreignis events add device, entrance and detail columns and a required integer
            // event type. They keep the same deletion and sort columns that the Up backfill
            // targets.
            modelBuilder.Entity("LORVENIA.Base.Service.DBContext.Events.DBModels.EventTCEreignisEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("CardSerialNumber")
                        .HasColumnType("TEXT")
                        .HasColumnName("CARDSERIALNUMBER");

                    b.Property<string>("Comment")
                        .HasColumnType("TEXT")
                        .HasColumnName("S_COMMENT");

                    b.Property<string>("DataHubToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBTOKEN");

                    b.Property<string>("DataHubUrl")
                        .HasColumnType("TEXT")
                        .HasColumnName("DATAHUBURL");

                    b.Property<DateTimeOffset?>("DeletedTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("DELETEDTIME");

                    b.Property<string>("Details")
                        .HasColumnType("TEXT")
                        .HasColumnName("DETAILS");

                    b.Property<string>("EingangToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("EINGANGTOKEN");

                    b.Property<string>("EventDeviceAddress")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTDEVICEADDRESS");

                    b.Property<DateTimeOffset>("EventTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("EVENTTIME");

                    // EVENTTYPE cannot be NULL here, whereas PORTEVENTTYPE below is a nullable
                    // int.
                    b.Property<int>("EventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("EVENTTYPE");

                    b.Property<string>("IdentmediumToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("IDENTMEDIUMTOKEN");

                    b.Property<bool>("IsDeleted")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER")
                        .HasDefaultValue(false)
                        .HasColumnName("ISDELETED");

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

                    b.Property<string>("PersonToken")
                        .HasColumnType("TEXT")
                        .HasColumnName("PERSONTOKEN");

                    b.Property<int?>("PortEventType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PORTEVENTTYPE");

                    b.Property<DateTime?>("SortDeletedTimeUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("SORTDELETEDTIMEUTC");

                    b.Property<DateTime>("SortEventTimeUtc")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue(new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified))
                        .HasColumnName("SORTEVENTTIMEUTC");

                    b.HasKey("Id");

                    // This name must match the table named in the second UPDATE in Up.
                    b.ToTable("TAB_EVENTS_TCEREIGNIS", (string)null);
                });
#pragma warning restore 612, 618
        }
    }
}
