/*
 * Seeds the port definitions of four device definitions into the database through Entity Framework
 * Core's HasData, so that migrations insert 28 rows with fixed keys. Each of the four HasData
 * calls adds one device's ports. Each row links to its device through RefIdGeraeteDefinition,
 * whose value matches the Guid named in the comment above its group. A row's Id keeps the device's
 * prefix in its first group and follows it with the port number, so "da100025-…" is port 25 of
 * device "da100fff-…". Changing any seeded value, Id or the date makes the next added migration
 * update, delete or insert the affected rows.
 */
using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data;

/// <summary>
/// In the shown rows, port numbers follow one scheme across devices: 0 is the card reader, 1 and 2
/// the green and red LED, 4 the horn, 11 to 14 relay outputs (the cylinder's coupling also sits on
/// 11), 21 to 24 digital inputs, 25 the tamper contact and 99 the radio link. PortNr repeats
/// between devices and is unique only within one device's group. PortNr alone therefore does not
/// identify a row here; the pair of RefIdGeraeteDefinition and PortNr does.
/// </summary>
public class ModulPortDefinitionSeedData : IEntityTypeConfiguration<DBModulPortDefinitionModel>
{
    /// <summary>
    /// Runs when a DbContext applies this configuration while building its model. HasData calls on
    /// the same builder add up, so all four groups end up in the model's seed data. Every seeded
    /// entity carries an explicit Id, because HasData needs key values to match seed rows between
    /// migrations, and two rows with the same Id make model building throw. Rows inside a group
    /// need not be sorted by PortNr, as the VoxioLeser group shows by listing 25 before 11.
    /// </summary>
    public void Configure(EntityTypeBuilder<DBModulPortDefinitionModel> builder)
    {
        // A single fixed date shared by every row keeps the seed values identical on each model
        // build, whereas a value such as DateTime.Now would differ each time and make every new
        // migration rewrite all rows. LastModifier uses nameof, which the compiler turns into the
        // class name, so renaming the class would also change the stored value in every row.
        var date = new DateTime(2020, 2, 17);
        
        // VoxioLeser (da100fff-ffff-0000-1000-000000000000)
        builder.HasData(
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100000-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 0,
                PortBeschreibung = "Ausweisleser",
                Comment = "EingabeIM an VoxioLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100001-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 1,
                PortBeschreibung = "LED gruen",
                Comment = "LED grün an VoxioLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100002-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 2,
                PortBeschreibung = "LED rot",
                Comment = "LED rot an VoxioLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100004-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 4,
                PortBeschreibung = "Hupe",
                Comment = "Hupe an VoxioLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100025-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 25,
                PortBeschreibung = "Sabotagekontakt",
                Comment = "Sabotagekontakt an VoxioLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100011-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 11,
                PortBeschreibung = "Relais 1 ST1 (1-3) I2C-Box",
                Comment = "Dig. Ausgang 1 an I/O-Box I2C",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100012-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 12,
                PortBeschreibung = "Relais 2 ST2 (1-3) I2C-Box",
                Comment = "Dig. Ausgang 2 an I/O-Box I2C",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100021-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 21,
                PortBeschreibung = "Digitaler Eingang 1 ST2 (6,7) I2C-Box",
                Comment = "Dig. Eingang 1 an I/O-Box I2C",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da100022-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da100fff-ffff-0000-1000-000000000000"),
                PortNr = 22,
                PortBeschreibung = "Digitaler Eingang 2 ST1 (6,7) I2C-Box",
                Comment = "Dig. Eingang 2 an I/O-Box I2C",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            }
        );
        
        // WandLeser (da000fff-ffff-0000-1000-000000000000)
        builder.HasData(
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da000000-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000"),
                PortNr = 0,
                PortBeschreibung = "Ausweisleser",
                Comment = "EingabeIM an WandLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da000001-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000"),
                PortNr = 1,
                PortBeschreibung = "LED gruen",
                Comment = "LED grün an WandLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da000002-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000"),
                PortNr = 2,
                PortBeschreibung = "LED rot",
                Comment = "LED rot an WandLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da000004-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000"),
                PortNr = 4,
                PortBeschreibung = "Hupe",
                Comment = "Hupe an WandLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("da000025-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("da000fff-ffff-0000-1000-000000000000"),
                PortNr = 25,
                PortBeschreibung = "Sabotagekontakt",
                Comment = "Sabotagekontakt an WandLeser",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            }
        );
        
        // I/O-Box RS485 (d0200fff-ffff-0000-1000-000000000000)
        builder.HasData(
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200011-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 11,
                PortBeschreibung = "Relais 1 (REL1 ST5)",
                Comment = "Dig. Ausgang 1 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200012-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 12,
                PortBeschreibung = "Relais 2 (REL2 ST6)",
                Comment = "Dig. Ausgang 2 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200013-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 13,
                PortBeschreibung = "Relais 3 (REL3 ST7)",
                Comment = "Dig. Ausgang 3 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200014-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 14,
                PortBeschreibung = "Relais 4 (REL4 ST8)",
                Comment = "Dig. Ausgang 4 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200021-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 21,
                PortBeschreibung = "Digitaler Eingang 1 (E1 ST12)",
                Comment = "Dig. Eingang 1 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200022-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 22,
                PortBeschreibung = "Digitaler Eingang 2 (E2 ST11)",
                Comment = "Dig. Eingang 2 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200023-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 23,
                PortBeschreibung = "Digitaler Eingang 3 (E3 ST10)",
                Comment = "Dig. Eingang 3 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200024-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 24,
                PortBeschreibung = "Digitaler Eingang 4 (E4 ST9)",
                Comment = "Dig. Eingang 4 an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("d0200025-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("d0200fff-ffff-0000-1000-000000000000"),
                PortNr = 25,
                PortBeschreibung = "Sabotagekontakt",
                Comment = "Sabotagekontakt an I/O-Box RS485",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            }
        );
        
        // Elektr. Schließzylinder (de100fff-ffff-0000-1000-000000000000)
        builder.HasData(
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("de100000-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000"),
                PortNr = 0,
                PortBeschreibung = "Ausweisleser",
                Comment = "EingabeIM an elektr. Schließzylinder",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("de100011-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000"),
                PortNr = 11,
                PortBeschreibung = "Kupplung",
                Comment = "LED grün an elektr. Schließzylinder",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("de100002-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000"),
                PortNr = 2,
                PortBeschreibung = "LED rot",
                Comment = "LED rot an elektr. Schließzylinder",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("de100004-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000"),
                PortNr = 4,
                PortBeschreibung = "Hupe",
                Comment = "Hupe an elektr. Schließzylinder",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            },
            new DBModulPortDefinitionModel
            {
                Id = Guid.Parse("de100099-ffff-0000-3000-000000000000"),
                RefIdGeraeteDefinition = new Guid("de100fff-ffff-0000-1000-000000000000"),
                PortNr = 99,
                PortBeschreibung = "Funkverbindung",
                Comment = "Funkverbindung an elektr. Schließzylinder",
                LastChange = date,
                LastModifier = nameof(ModulPortDefinitionSeedData)
            }
        );
    }
}
