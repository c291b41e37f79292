/*
 * Seeds the link rows that pair entry definitions (RefIdEingangDefinition) with device definitions
 * (RefIdGeraeteDefinition). Each row also carries a descriptive Comment. EF Core reads this
 * configuration while it builds the model, and HasData turns the rows into migration inserts
 * rather than code that runs at startup. The rows are grouped by entry definition, and several
 * groups reuse the same device-definition ids, so one device definition is linked to many entries.
 * Every row carries a fixed LastChange date and the class name as LastModifier.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Takes effect only when the DbContext applies it, for example through ApplyConfiguration or
    /// ApplyConfigurationsFromAssembly; otherwise none of these rows are part of the model.
    /// </summary>
    public class EingangGeraeteDefinitionSeedData : IEntityTypeConfiguration<DBEingangGeraeteDefinitionModel>
    {
        /// <summary>
        /// Only declares seed rows on the model and runs no query, so the rows reach the database
        /// through a migration or EnsureCreated.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBEingangGeraeteDefinitionModel> builder)
        {
            // A fixed date is used instead of DateTime.Now because EF Core compares seed values
            // between model snapshots; a changing timestamp would make every new migration update
            // all of these rows.
            DateTime DT = new DateTime(2020, 2, 17);
            // HasData needs every key set explicitly, and Id is what EF Core uses to match rows
            // across migrations: changing an Id becomes a delete plus an insert, while changing
            // any other field becomes an update. Ids must be unique across all HasData calls for
            // this entity, or model building fails.
            builder.HasData(
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0100000-eedd-da10-0000-000000000001"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da100fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser mit I/O-Box",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0100000-eedd-da00-0000-000000000002"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da000fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0100000-eedd-d020-0000-000000000003"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                    Comment = "I/O-Box RS-485",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0200000-eedd-de10-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("de100fff-ffff-0000-1000-000000000000"),
                    Comment = "Schließzylinder, Türdrücker oder Beschlag",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0300000-eedd-da10-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da100fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser mit I/O-Box",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0300000-eedd-da00-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da000fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0300000-eedd-d020-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                    Comment = "I/O-Box RS-485",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0400000-eedd-da00-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da000fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0400000-eedd-d020-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                    Comment = "I/O-Box RS-485",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0500000-eedd-da00-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da000fff-ffff-0000-1000-000000000000"),
                    Comment = "Wandleser",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                },
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0500000-eedd-d020-0000-000000000004"), RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                    Comment = "I/O-Box RS-485",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                }
                );

            // Reassigning DT leaves the rows above unchanged: DateTime is a value type, so each
            // LastChange already holds its own copy of the first date, and only the row below gets
            // the new one.
            DT = new DateTime(2021, 2, 04);
            // A second HasData call adds to the seed set instead of replacing it, so this one row
            // joins the eleven above, and the next migration inserts only this row.
            builder.HasData(
                new DBEingangGeraeteDefinitionModel
                {
                    Id = Guid.Parse("e0600000-eedd-da00-0000-000000000001"), RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"), RefIdGeraeteDefinition = Guid.Parse("da000fff-ffff-0000-1000-000000000000"), Comment = "Wandleser",
                    LastChange = DT, LastModifier = nameof(EingangGeraeteDefinitionSeedData),
                }
                );
        }
    }
}
