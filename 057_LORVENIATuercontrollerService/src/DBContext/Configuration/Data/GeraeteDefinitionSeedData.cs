/*
 * Seeds the device-definition table with four fixed rows through EF Core's HasData, so migrations
 * insert them rather than runtime code. Every row sets RefIdHardwareDefinition to the same Id,
 * which matches the single RS485 row seeded by HardwareDefinitionSeedData. Two rows use the
 * LeserAndIO type, and one each use Leser and IO. All rows share one fixed timestamp and name this
 * class as LastModifier.
 */
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    public class GeraeteDefinitionSeedData : IEntityTypeConfiguration<DBGeraeteDefinitionModel>
    {
        public void Configure(EntityTypeBuilder<DBGeraeteDefinitionModel> builder)
        {
            // A constant date rather than the current time keeps the seeded values identical on
            // every model build, so a new migration does not see changed data and emit update
            // statements for these rows.
            DateTime datum = new DateTime(2020, 02, 17);
            // The Ids are fixed because HasData needs explicit keys to match seeded rows across
            // migrations, and changing an Id becomes a delete plus an insert. Sortierung runs from
            // 1 to 4 independently of listing order: Wandleser is listed second but sorts first.
            builder.HasData(new DBGeraeteDefinitionModel
            {
                Id = Guid.Parse("da100fff-ffff-0000-1000-000000000000"),
                Name = "Wandleser mit I/O-Box",
                Nr = EnumGeraeteDefinition.WandleserMitIOBox,
                RefIdHardwareDefinition = Guid.Parse("a4850000-0000-0000-0000-000000000000"),
                GeraeteTyp = EnumGeraeteTyp.LeserAndIO,
                Sortierung = 4,
                LastChange = datum,
                LastModifier = "GeraeteDefinitionSeedData",
            },
            new DBGeraeteDefinitionModel
            {
                Id = Guid.Parse("da000fff-ffff-0000-1000-000000000000"),
                Name = "Wandleser",
                Nr = EnumGeraeteDefinition.Wandleser,
                RefIdHardwareDefinition = Guid.Parse("a4850000-0000-0000-0000-000000000000"),
                GeraeteTyp = EnumGeraeteTyp.Leser,
                Sortierung = 1,
                LastChange = datum,
                LastModifier = "GeraeteDefinitionSeedData",
            },
            new DBGeraeteDefinitionModel
            {
                Id = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                Name = "I/O-Box RS-485",
                Nr = EnumGeraeteDefinition.IOBoxRS485,
                RefIdHardwareDefinition = Guid.Parse("a4850000-0000-0000-0000-000000000000"),
                GeraeteTyp = EnumGeraeteTyp.IO,
                Sortierung = 2,
                LastChange = datum,
                LastModifier = "GeraeteDefinitionSeedData",
            },
            new DBGeraeteDefinitionModel
            {
                Id = Guid.Parse("de100fff-ffff-0000-1000-000000000000"),
                Name = "Schließzylinder, Türdrücker oder Beschlag",
                Nr = EnumGeraeteDefinition.SchliessZylTuerdrueckerBeschlag,
                RefIdHardwareDefinition = Guid.Parse("a4850000-0000-0000-0000-000000000000"),
                GeraeteTyp = EnumGeraeteTyp.LeserAndIO,
                Sortierung = 3,
                LastChange = datum,
                LastModifier = "GeraeteDefinitionSeedData",
            }
            );
        }
    }
}
