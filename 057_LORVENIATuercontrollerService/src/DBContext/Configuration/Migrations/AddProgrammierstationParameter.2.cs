using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddProgrammierstationParameter : Migration
    {
        /// <summary>
        /// Changes no tables or rows; applying it only records this migration as applied.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }
    }
}
