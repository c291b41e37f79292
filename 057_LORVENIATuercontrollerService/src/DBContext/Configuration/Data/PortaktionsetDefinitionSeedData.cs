/*
 * Seeds with EF Core's HasData the port action sets that belong to six EingangDefinition rows,
 * whose RefIdEingangDefinition values begin e0100000 through e0600000. Configure makes six HasData
 * calls, one for each EingangDefinition, and EF Core collects the rows from all of them into one
 * seed set for the entity, 27 rows in total. Within one EingangDefinition, Nr numbers a set and
 * Name labels it. The same Nr and Name recur under different definitions: Nr 1 "Zutritt frei ein"
 * appears under e0100000, e0200000, e0300000 and e0500000. Keys and timestamps are literals, so
 * migrations see a change only when this code is edited.
 */
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data
{
    /// <summary>
    /// PortaktionSets anlegen (je EingangDefinition)
    /// </summary>
    public class PortaktionsetDefinitionSeedData : IEntityTypeConfiguration<DBPortaktionsetDefinitionModel>
    {
        /// <summary>
        /// Each Id is derived from its parent RefIdEingangDefinition. The first group is copied,
        /// the second is ffff, the third repeats Nr as four decimal digits and the fourth is 7000.
        /// For example, Nr 8 under e0300000-0000-0000-4000-000000000000 gives
        /// e0300000-ffff-0008-7000-000000000000, and Nr 10 gives ...-0010-.... This scheme keeps
        /// Ids unique across all six calls as long as no EingangDefinition lists the same Nr twice.
        /// A repeated Id in any call makes EF Core reject the model at build time, because seed
        /// keys are checked across the whole entity. Changing an Id or a RefIdEingangDefinition
        /// changes the key or link that the next migration writes.
        /// </summary>
        public void Configure(EntityTypeBuilder<DBPortaktionsetDefinitionModel> builder)
        {
            // A fixed timestamp shared by the first five HasData calls; the last call uses
            // lastChange1 instead. The value must stay constant, because seed values are stored in
            // the migration snapshot. Replacing it with the current time would make each new
            // migration update every row that uses it. The DateTime is built without a kind
            // argument, so Kind is Unspecified. That is also how it is compared with the snapshot
            // value.
            DateTime createdAt = new DateTime(2020, 02, 17);

            // PortaktionSets zu den EingangDefinitionen

            builder.HasData(
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0001-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 1,
                          Name = "Zutritt frei ein",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0002-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 2,
                          Name = "Zutritt verweigern ein",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0003-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 3,
                          Name = "Alarm signalisieren ein",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0006-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 6,
                          Name = "Dauerfreigabe ein",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0008-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 8,
                          Name = "Transponder-Schreiben erfolgreich",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0009-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 9,
                          Name = "Transponder-Schreiben fehlgeschlagen",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      },
                      new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0100000-ffff-0010-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0100000-0000-0000-4000-000000000000"),
                          Nr = 10,
                          Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      }
                );

            // Seeds only Nr 1 and Nr 2 for the e0200000 definition, so a lookup of any other Nr
            // under that definition finds no seeded row. The Ids follow the same pattern as the
            // other blocks, e0200000-ffff-0001-... and e0200000-ffff-0002-.... They do not collide
            // with the e0100000 rows of the same Nr, because the first group differs. Adding a set
            // here means adding a row whose third Id group equals its new Nr, so the Id stays
            // unique.
            builder.HasData(
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0200000-ffff-0001-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                            Nr = 1,
                            Name = "Zutritt frei ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData)
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0200000-ffff-0002-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0200000-0000-0000-4000-000000000000"),
                            Nr = 2,
                            Name = "Zutritt verweigern ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        }
                );

            // The largest block, with nine sets for e0300000: Nr 1, 2, 3, 6, 7, 4, 8, 9 and 10. Nr
            // 4 is listed after Nr 7. HasData does not depend on order; only the Id identifies a
            // row, so reordering entries changes nothing in a migration. Nr 4 "Alarm signalisieren
            // nur Relaise" occurs only under this definition. Nr 7 "EMA scharf signalisieren ein"
            // occurs here and under e0400000. Each Id still repeats its Nr: Nr 4 gives
            // e0300000-ffff-0004-....
            builder.HasData(
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0001-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 1,
                            Name = "Zutritt frei ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0002-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 2,
                            Name = "Zutritt verweigern ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0003-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 3,
                            Name = "Alarm signalisieren ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0006-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 6,
                            Name = "Dauerfreigabe ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0007-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 7,
                            Name = "EMA scharf signalisieren ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0004-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 4,
                            Name = "Alarm signalisieren nur Relaise",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0008-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 8,
                            Name = "Transponder-Schreiben erfolgreich",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0009-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 9,
                            Name = "Transponder-Schreiben fehlgeschlagen",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0300000-ffff-0010-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0300000-0000-0000-4000-000000000000"),
                            Nr = 10,
                            Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        }
                );

            // Seeds Nr 2, 5 and 7 for e0400000 and no Nr 1, unlike the other blocks that carry
            // "Zutritt verweigern ein". Nr 5 "Ema scharf schalten" occurs only under this
            // definition. The Ids follow the same derivation as the rest: Nr 5 gives
            // e0400000-ffff-0005-7000-000000000000. Keeping the third group equal to Nr is what
            // keeps these Ids apart from the e0300000 Nr 7 row, which differs only in its first
            // group.
            builder.HasData(
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0400000-ffff-0002-7000-000000000000"),  // !!!! hier ist die PAX 2 !!!
                            RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                            Nr = 2,
                            Name = "Zutritt verweigern ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0400000-ffff-0005-7000-000000000000"),  // !!!! hier ist die PAX 5 !!!
                            RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                            Nr = 5,
                            Name = "Ema scharf schalten",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData)
                        },
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0400000-ffff-0007-7000-000000000000"),  // !!!! hier ist die PAX 7 !!!
                            RefIdEingangDefinition = Guid.Parse("e0400000-0000-0000-4000-000000000000"),
                            Nr = 7,
                            Name = "EMA scharf signalisieren ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        }
                );


            // Seeds two sets for e0500000: Nr 1 "Zutritt frei ein" and Nr 6 "Dauerfreigabe ein".
            // The Ids are e0500000-ffff-0001-... and e0500000-ffff-0006-.... They share their last
            // three groups with the matching rows of e0100000 and e0300000 and stay unique only
            // through the first group. Copying a row from another block therefore requires
            // changing that first group in both the Id and RefIdEingangDefinition.
            builder.HasData(
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0500000-ffff-0001-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                            Nr = 1,
                            Name = "Zutritt frei ein",
                            LastChange = createdAt,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                      {
                          Id = Guid.Parse("e0500000-ffff-0006-7000-000000000000"),
                          RefIdEingangDefinition = Guid.Parse("e0500000-0000-0000-4000-000000000000"),
                          Nr = 6,
                          Name = "Dauerfreigabe ein",
                          LastChange = createdAt,
                          LastModifier = nameof(PortaktionsetDefinitionSeedData),
                      }
                );

            // The four sets for e0600000 (Nr 8, 9, 10 and 3) carry their own fixed LastChange
            // instead of createdAt, so editing either timestamp affects only the rows that use it.
            // If lastChange1 is changed, the next migration updates just these four rows. If
            // createdAt is changed, it updates the other 23. Each Id again embeds its Nr: Nr 3
            // gives e0600000-ffff-0003-7000-000000000000. Nr 3 is listed last, which has no effect
            // on the seed.
            DateTime lastChange1 = new DateTime(2021, 02, 04);
            // PortaktionSets fuer die Transponder-Schreiben-Eingangsaktionen
            builder.HasData(
                        
                        new DBPortaktionsetDefinitionModel()
                        {
                            Id = Guid.Parse("e0600000-ffff-0008-7000-000000000000"),
                            RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                            Nr = 8,
                            Name = "Transponder-Schreiben erfolgreich",
                            LastChange = lastChange1,
                            LastModifier = nameof(PortaktionsetDefinitionSeedData),
                        },
                        new DBPortaktionsetDefinitionModel()
                          {
                              Id = Guid.Parse("e0600000-ffff-0009-7000-000000000000"),
                              RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                              Nr = 9,
                              Name = "Transponder-Schreiben fehlgeschlagen",
                              LastChange = lastChange1,
                              LastModifier = nameof(PortaktionsetDefinitionSeedData),
                          },
                          new DBPortaktionsetDefinitionModel()
                          {
                              Id = Guid.Parse("e0600000-ffff-0010-7000-000000000000"),
                              RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                              Nr = 10,
                              Name = "Transponder-Schreiben nach Wiederholung fehlgeschlagen",
                              LastChange = lastChange1,
                              LastModifier = nameof(PortaktionsetDefinitionSeedData),
                          },
                          new DBPortaktionsetDefinitionModel()
                          {
                              Id = Guid.Parse("e0600000-ffff-0003-7000-000000000000"),
                              RefIdEingangDefinition = Guid.Parse("e0600000-0000-0000-4000-000000000000"),
                              Nr = 3,
                              Name = "Alarm signalisieren ein",
                              LastChange = lastChange1,
                              LastModifier = nameof(PortaktionsetDefinitionSeedData),
                          }
                );
        }
    }
}
