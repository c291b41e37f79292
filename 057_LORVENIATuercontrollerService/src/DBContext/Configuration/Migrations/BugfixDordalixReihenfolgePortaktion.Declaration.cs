using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    /// <inheritdoc />
    public partial class BugfixDordalixReihenfolgePortaktion : Migration
    {
    }
}
