/*
 * Seeds the fixed rows of TAB_EINGANGDEFINITION through EF Core HasData, which places these rows
 * into migrations instead of inserting them at runtime. Each row has a hard-coded Guid, a display
 * name, its EnumEingangDefinition number and, in BL_Type, the assembly-qualified name of an
 * adapter type. The rows arrive in two HasData calls that differ only in their LastChange stamp.
 */
using System;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data;

/// <summary>
/// SeedData für Eingang-Definitionen.
/// </summary>
public class EingangDefinitionSeedData : IEntityTypeConfiguration<DBEingangDefinitionModel> {
    /// <summary>
    /// EF Core calls this while building the model. HasData matches seed rows by primary key, so
    /// the literal Ids must never change, or the next migration deletes and re-inserts the row.
    /// </summary>
    public void Configure(EntityTypeBuilder<DBEingangDefinitionModel> builder) {
        // Seed Eingang-Definitionen
        var lastChange = new DateTime(2020, 2, 17);
        // LastChange uses a fixed date rather than DateTime.Now so the seed values stay identical
        // between model builds. Otherwise each new migration would detect changed data and emit
        // updates. Every Name must also stay distinct because of the unique index on
        // DBEingangDefinitionModel.Name.
        builder.HasData(
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0100000-0000-0000-4000-000000000000"), 
                Name = "Standard",
                Nr = EnumEingangDefinition.Standard, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange, LastModifier = "EingangDefinitionSeedData" 
            },
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0200000-0000-0000-4000-000000000000"), 
                Name = "Elektronischer Schließzylinder",
                Nr = EnumEingangDefinition.ElektrSchliesszyl, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_ElektrSchliesszyl, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange, LastModifier = "EingangDefinitionSeedData"
            },
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0300000-0000-0000-4000-000000000000"), 
                Name = "EMA passiv",
                Nr = EnumEingangDefinition.EMApassiv, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMApassiv, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange, LastModifier = "EingangDefinitionSeedData" 
            },
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0400000-0000-0000-4000-000000000000"), 
                Name = "EMA aktiv",
                Nr = EnumEingangDefinition.EMAaktiv, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_EMAaktiv, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange, LastModifier = "EingangDefinitionSeedData" 
            },
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0500000-0000-0000-4000-000000000000"), 
                Name = "Fahrstuhl",
                Nr = EnumEingangDefinition.Fahrstuhl, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Fahrstuhl, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange, LastModifier = "EingangDefinitionSeedData" }
        );  
        
        // This second batch has its own stamp. HasData calls on the same builder accumulate, so
        // this row is seeded together with the five rows above.
        var lastChange2 = new DateTime(2021, 2, 4);
        // Adding a new entrance definition means appending a row with a new unique Id, Name and
        // Nr. BL_Type must follow the same Namespace.Type, Assembly form as the other rows.
        builder.HasData(
            new DBEingangDefinitionModel { 
                Id = Guid.Parse("e0600000-0000-0000-4000-000000000000"), 
                Name = "Programmierstation",
                Nr = EnumEingangDefinition.Programmierstation, 
                BL_Type = "LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter.EingangAdapter_Programmierstation, LORVENIA.Tuercontroller.EingangAdapters", 
                LastChange = lastChange2, LastModifier = "EingangDefinitionSeedData" 
            }
        );
    }
}
