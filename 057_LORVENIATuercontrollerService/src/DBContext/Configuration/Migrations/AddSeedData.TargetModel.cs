using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Migrations
{
    public partial class AddSeedData : Migration
    {
        /// <summary>
        /// Parameterless constructor; EF Core's migrations assembly instantiates migration classes
        /// through it when applying migrations.
        /// </summary>
        public AddSeedData()
        {
        }

        /// <summary>
        /// The seed rows change no schema, so the model after them is the one of InitialCreate; the
        /// inserts take their column types from it.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => InitialCreate.BuildInitialModel(modelBuilder);
    }
}
