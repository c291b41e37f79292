/*
 * Creates the two tables of the events database, TAB_EVENTS and TAB_ENROLLEDFINGERS, and Down
 * drops them again. Entity Framework Core's migration runner calls Up and Down and finds this
 * class through its DbContext and Migration attributes. Column store types are limited to TEXT and
 * INTEGER: Guid, string, DateTime and DateTimeOffset values go into TEXT, and long, int and bool
 * values go into INTEGER. Both tables share the bookkeeping columns S_COMMENT, S_LASTCHANGE,
 * S_LASTMODIFIER, S_MANDANTTOKEN, IsDeleted and DeletedTime. Each table is keyed by its Guid ID.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Events.Migrations
{
    /// <summary>
    /// First step of the events database: TAB_EVENTS and TAB_ENROLLEDFINGERS as they stood before
    /// RemoveFingerprintColums (its target model plus the two columns its Up drops).
    /// </summary>
    [DbContext(typeof(DevicecontrollerEventsDBContext))]
    [Migration("20250601000000_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // TAB_EVENTS holds one row per device event. EventTime keeps its offset as a
            // DateTimeOffset, while SortEventTime is a separate non-null DateTime column. Its
            // default is DateTime.MinValue (0001-01-01, kind Unspecified), so an insert that
            // leaves it out still satisfies the NOT NULL rule. DeviceBaseType and S_LASTMODIFIER
            // are the only string columns that may not be null.
            migrationBuilder.CreateTable(
                name: "TAB_EVENTS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    AnzeigeName = table.Column<string>(type: "TEXT", nullable: true),
                    CardSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    DataHubToken = table.Column<string>(type: "TEXT", nullable: true),
                    DataHubUrl = table.Column<string>(type: "TEXT", nullable: true),
                    DeletedTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Details = table.Column<string>(type: "TEXT", nullable: true),
                    DeviceBaseType = table.Column<string>(type: "TEXT", nullable: false),
                    EingangToken = table.Column<string>(type: "TEXT", nullable: true),
                    EventDeviceAddress = table.Column<string>(type: "TEXT", nullable: true),
                    EventTime = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    EventToken = table.Column<long>(type: "INTEGER", nullable: false),
                    IconId = table.Column<string>(type: "TEXT", nullable: true),
                    IdentmediumToken = table.Column<string>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    PersonToken = table.Column<string>(type: "TEXT", nullable: true),
                    SortEventTime = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    TCEventType = table.Column<int>(type: "INTEGER", nullable: true),
                    ZTBuchungValues = table.Column<string>(type: "TEXT", nullable: true),
                    ZTBuchungaktionName = table.Column<string>(type: "TEXT", nullable: true),
                    ZTEventType = table.Column<int>(type: "INTEGER", nullable: true),
                    ZTEventValues = table.Column<string>(type: "TEXT", nullable: true),
                    ZTEventValuesOrder = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // ID is the only key. No index or unique constraint is created on EventToken
                    // or PersonToken, so the database itself allows duplicates there.
                    table.PrimaryKey("PK_TAB_EVENTS", x => x.ID);
                });

            // TAB_ENROLLEDFINGERS differs from TAB_EVENTS in what it requires. PersonToken and
            // FingerprintDataBase64 are non-null strings, and Version and the PTokenisOneTimePin
            // flag must also be set. It has no display-name, card, icon or ZT columns.
            migrationBuilder.CreateTable(
                name: "TAB_ENROLLEDFINGERS",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    S_COMMENT = table.Column<string>(type: "TEXT", nullable: true),
                    DataHubToken = table.Column<string>(type: "TEXT", nullable: true),
                    DataHubUrl = table.Column<string>(type: "TEXT", nullable: true),
                    DeletedTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeviceBaseType = table.Column<string>(type: "TEXT", nullable: false),
                    EventTime = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    EventToken = table.Column<long>(type: "INTEGER", nullable: false),
                    FingerprintDataBase64 = table.Column<string>(type: "TEXT", nullable: false),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    S_LASTCHANGE = table.Column<DateTime>(type: "TEXT", nullable: false),
                    S_LASTMODIFIER = table.Column<string>(type: "TEXT", nullable: false),
                    S_MANDANTTOKEN = table.Column<string>(type: "TEXT", nullable: true),
                    PersonToken = table.Column<string>(type: "TEXT", nullable: false),
                    PTokenisOneTimePin = table.Column<bool>(type: "INTEGER", nullable: false),
                    SortEventTime = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)),
                    Version = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // As in TAB_EVENTS, the primary key on ID is the table's only constraint.
                    table.PrimaryKey("PK_TAB_ENROLLEDFINGERS", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table removes all of its rows. The tables are dropped in the reverse
            // order of their creation.
            migrationBuilder.DropTable(
                name: "TAB_ENROLLEDFINGERS");

            // No foreign key links the two tables, so this drop does not depend on the drop above.
            migrationBuilder.DropTable(
                name: "TAB_EVENTS");
        }
    }
}
