/*
 * Seeds the link rows that attach parameter definitions (RefIdParameterDefinition) to entry
 * definitions, using the same HasData mechanism and the same entry-definition ids as the device
 * links. The first entry definition gets four parameter definitions, and the same
 * parameter-definition id recurs under several entries. Fixed Ids and fixed dates keep the seed
 * values equal between model snapshots, so migrations do not keep rewriting these rows.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// Takes effect only when the context registers it; without that registration, none of these
    /// rows are part of the model.
    /// </summary>
    public class EingangParameterDefinitionSeedData : IEntityTypeConfiguration<DBEingangParameterDefinitionModel>
    {
        /// <summary>
        /// Only declares data on the model; nothing is read or written here, and the rows are
        /// applied by a migration.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBEingangParameterDefinitionModel> builder)
        {
            // A constant date rather than the current time, so that regenerating the model does
            // not register every row as changed.
            DateTime DT = new DateTime(2020, 2, 17);
            // Each Id must be unique for this entity, or model building fails. The last row sets
            // its own LastChange inline instead of using DT, so changing DT leaves that row's date
            // untouched.
            builder.HasData(
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0000-0000-bbbb-000000000001"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0001-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0000-0000-bbbb-000000000002"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0002-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0000-0000-bbbb-000000000003"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0003-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0100000-0000-0000-bbbb-000000000004"), RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0004-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0200000-0000-0000-bbbb-000000000003"), RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0003-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0300000-0000-0000-bbbb-000000000003"), RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0003-0000-bbbb-000000000000"),
                    LastChange = DT, LastModifier = nameof(EingangParameterDefinitionSeedData)
                },
                new DBEingangParameterDefinitionModel
                {
                    Id = Guid.Parse("e0400000-0000-0000-bbbb-000000000003"), RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"), RefIdParameterDefinition = Guid.Parse("00000000-0004-0000-bbbb-000000000000"),
                    LastChange = new DateTime(2021, 09, 03), LastModifier = nameof(EingangParameterDefinitionSeedData)
                }
                );
        }
    }
}
