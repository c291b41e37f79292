using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// The model after InitialCreate, for migrations that change data only and keep its schema.
        /// </summary>
        internal static void BuildInitialModel(ModelBuilder modelBuilder) => new InitialCreate().BuildTargetModel(modelBuilder);
    }
}
