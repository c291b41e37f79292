/*
 * Entity Framework Core migration, bound by its attributes to the configuration database context,
 * whose Up step removes the verschluesselung_rsas table when the migration is applied.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Base.Service.DBContext.Configuration.Migrations
{
    [DbContext(typeof(DevicecontrollerConfigurationDBContext))]
    [Migration("20250227134701_DropTabVerschluesselungRsa")]
    /// <inheritdoc />
    public partial class DropTabVerschluesselungRsa : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every row it holds, and the name must match the
            // table name as stored in the database.
            migrationBuilder.DropTable(
                name: "verschluesselung_rsas");
        }
    }
}
